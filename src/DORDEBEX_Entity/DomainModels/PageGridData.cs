/*
 * total counts every matching row, while rows holds only the current page.
 */
using System.Collections.Generic;

namespace DORDEBEX_Entity.DomainModels
{
    public class PageGridData<T>
    {
        public int total { get; set; }
        public List<T> rows { get; set; }
    }
}
