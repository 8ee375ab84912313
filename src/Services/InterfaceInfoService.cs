/*
 * Serves InterfaceInfo records through the generic ServiceBase layer and adds no operations of its
 * own. Either of two constructors can build it, depending on whether an HTTP context accessor is
 * supplied.
 */
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using DORDEBEX_Entity.DomainModels;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using Microsoft.AspNetCore.Http;
using System.Linq.Expressions;
using DORDEBEX_Core.Enums;
using Microsoft.Extensions.DependencyInjection;

namespace RaldaDex.Services
{
    public class InterfaceInfoService : ServiceBase<InterfaceInfo, IInterfaceInfoRepository>, IInterfaceInfoService, IService<InterfaceInfo>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IInterfaceInfoRepository _repository;//访问数据库

        public InterfaceInfoService(IInterfaceInfoRepository repository)
        : base(repository)
        {
            // Only this overload calls Init, and it assigns neither private field, so both stay
            // null.
            Init(repository);
        }

        /// <summary>
        /// Marks this overload as the one ActivatorUtilities chooses when it can supply both
        /// arguments.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public InterfaceInfoService(
            IInterfaceInfoRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static IInterfaceInfoService Instance
        {
            // Asks the Autofac container on every read, and nothing is cached here.
            get { return AutofacContainerModule.GetService<IInterfaceInfoService>(); } }
    }
}
