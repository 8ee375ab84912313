/*
 * Loosely typed save request; ServiceBase reads only MainData and converts its values to property
 * types through JSON.
 */
using System.Collections.Generic;

namespace DORDEBEX_Entity.DomainModels
{
    public class SaveModel
    {
        public Dictionary<string, object> MainData { get; set; }
        public List<Dictionary<string, object>> DetailData { get; set; }
        public List<object> DelKeys { get; set; }
    }
}
