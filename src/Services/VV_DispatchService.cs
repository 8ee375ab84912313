/*
 * Serves VV_Dispatch records using only the generic base service, plus a static accessor resolved
 * from the Autofac container. There are two constructors. The one marked for activation stores the
 * HTTP context accessor and the repository in fields. The other passes the repository to Init.
 */
using Microsoft.AspNetCore.Http;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using Microsoft.Extensions.DependencyInjection;


namespace RaldaDex.Services
{
    /// <summary>
    /// 分拣单数据接口实现
    /// </summary>
    public class VV_DispatchService : ServiceBase<VV_Dispatch, IVV_DispatchRepository>, IVV_DispatchService, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IVV_DispatchRepository _repository;//访问数据库

        /// <summary>
        /// ActivatorUtilitiesConstructor makes Microsoft.Extensions.DependencyInjection choose this
        /// overload when more than one constructor could be satisfied.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public VV_DispatchService(
            IVV_DispatchRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }
        public VV_DispatchService(IVV_DispatchRepository repository)
        : base(repository)
        {
            Init(repository);
        }

        public static IVV_DispatchService Instance
        {
            get { return AutofacContainerModule.GetService<IVV_DispatchService>(); }
        }

    }
}
