/*
 * Declares the dictionary service contract on top of IService, covering lookups by dictionary
 * number, table key data, search value and remote default key.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using DORDEBEX_Core.EFDbContext;

namespace RaldaDex.IServices
{
	/// <summary>
	/// Most lookups are asynchronous; only GetTableDictionary is synchronous.
	/// </summary>
	public interface ISys_DictionaryService : IService<Sys_Dictionary>
	{
        /// <summary>
        /// Returns the dictionary entries as a list of strings.
        /// </summary>
        Task<List<string>> GetBuilderDictionary();
        Task<object> GetVueDictionary(string[] dicNos);
        /// <summary>
        /// keyData maps each key to an array of values for the lookup.
        /// </summary>
        object GetTableDictionary(Dictionary<string, object[]> keyData);

        /// <summary>
        /// Searches the dictionary dicNo for the given value.
        /// </summary>
        Task<object> GetSearchDictionary(string dicNo,string value);

        /// <summary>
        /// Looks up the default entry for key within the dictionary dicNo.
        /// </summary>
        Task<object> GetRemoteDefaultKeyValue(string dicNo, string key);
    }
}
