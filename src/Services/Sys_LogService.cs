/*
 * Service for Sys_Log records that passes its repository to ServiceBase and adds only a static
 * container lookup.
 */
using Newtonsoft.Json;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    public class Sys_LogService: ServiceBase<Sys_Log, ISys_LogRepository>, ISys_LogService, IDependency
    {
        public Sys_LogService(ISys_LogRepository repository)
            : base(repository)
        {
            // Init receives the same repository that the base constructor was already given.
            Init(repository);
        }

        public static ISys_LogService Instance
        {
            get { return AutofacContainerModule.GetService<ISys_LogService>(); } 
        }
    }
}
