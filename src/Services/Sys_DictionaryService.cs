/*
 * Answers dictionary lookups by dictionary number. Each public method goes through GetEntries,
 * which first finds the Sys_Dictionary by DicNo and then loads its Sys_DictionaryList entries.
 * KeyValue and KeyValues then shape those entries into anonymous objects. All work runs
 * synchronously and is only wrapped in Task.FromResult. An unknown number makes GetEntries return
 * null: the list methods drop that dictionary, and the single-number methods treat it as having no
 * entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using RaldaDex.Repositories;

namespace RaldaDex.Services
{
    /// <summary>
    /// 字典查询:每条明细以 key(DicValue)、value(DicName) 返回
    /// </summary>
    public class Sys_DictionaryService : ServiceBase<Sys_Dictionary, ISys_DictionaryRepository>, ISys_DictionaryService, IDependency
    {
        public Sys_DictionaryService(ISys_DictionaryRepository repository)
            : base(repository)
        {
            Init(repository);
        }

        public static ISys_DictionaryService Instance
        {
            get { return AutofacContainerModule.GetService<ISys_DictionaryService>(); }
        }

        public Task<List<string>> GetBuilderDictionary()
        {
            // The predicate x => true matches every row, so this lists the DicNo of all
            // dictionaries.
            return Task.FromResult(repository.Find(x => true).Select(x => x.DicNo).ToList());
        }

        public Task<object> GetVueDictionary(string[] dicNos)
        {
            // Returns one object per requested number, in request order, and leaves out numbers
            // with no dictionary; each number costs two queries.
            return Task.FromResult<object>(dicNos.Select(dicNo => KeyValues(dicNo, GetEntries(dicNo))).Where(x => x != null).ToList());
        }

        public object GetTableDictionary(Dictionary<string, object[]> keyData)
        {
            // For each key, keeps only entries whose DicValue equals the string form of one of
            // that key's values. For example, key status with values [1, "2"] keeps the entries
            // whose DicValue is "1" or "2". A null value matches only entries with a null
            // DicValue, and keys with no dictionary are dropped.
            return keyData.Select(item => KeyValues(item.Key, GetEntries(item.Key)?.Where(x => item.Value.Any(v => v?.ToString() == x.DicValue))))
                .Where(x => x != null).ToList();
        }

        public Task<object> GetSearchDictionary(string dicNo, string value)
        {
            var entries = GetEntries(dicNo) ?? new List<Sys_DictionaryList>();
            // The match is a case-sensitive substring test on DicName, and entries whose DicName
            // is null are skipped.
            return Task.FromResult<object>(entries.Where(x => x.DicName != null && x.DicName.Contains(value)).Select(KeyValue).ToList());
        }

        public Task<object> GetRemoteDefaultKeyValue(string dicNo, string key)
        {
            var entries = GetEntries(dicNo) ?? new List<Sys_DictionaryList>();
            // Gives the first entry in GetEntries order whose DicValue equals key, or null when
            // none does.
            return Task.FromResult<object>(entries.Where(x => x.DicValue == key).Select(KeyValue).FirstOrDefault());
        }

        /// <summary>
        /// 字典dicNo的明细,按OrderNo降序、DicList_ID升序;字典不存在时为null
        /// </summary>
        private List<Sys_DictionaryList> GetEntries(string dicNo)
        {
            // This is the first of two queries: resolving the number to its Dic_ID before the
            // entries can be read.
            Sys_Dictionary dictionary = repository.FindFirst(x => x.DicNo == dicNo);
            if (dictionary == null)
            {
                return null;
            }
            // Entries are read through the container-resolved Sys_DictionaryListRepository, not
            // through this service's own repository.
            return Sys_DictionaryListRepository.Instance.FindAsIQueryable(x => x.Dic_ID == dictionary.Dic_ID,
                x => new Dictionary<object, QueryOrderBy>() { { x.OrderNo, QueryOrderBy.Desc }, { x.DicList_ID, QueryOrderBy.Asc } }).ToList();
        }

        private static object KeyValue(Sys_DictionaryList entry)
        {
            return new { key = entry.DicValue, value = entry.DicName };
        }

        private static object KeyValues(string dicNo, IEnumerable<Sys_DictionaryList> entries)
        {
            // A null list gives null, not an empty data list, and that null is what the callers'
            // Where(x => x != null) removes.
            return entries == null ? null : new { dicNo, data = entries.Select(KeyValue).ToList() };
        }
    }
}
