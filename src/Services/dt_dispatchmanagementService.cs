/*
 * Serves dispatch management records through the generic base service. It adds only construction
 * and a static instance resolved from the Autofac container.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    /// <summary>
    /// 调度管理数据服务接口实现
    /// </summary>
    public class dt_dispatchmanagementService : ServiceBase<dt_dispatchmanagement, Idt_dispatchmanagementRepository>, Idt_dispatchmanagementService, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly Idt_dispatchmanagementRepository _repository;//访问数据库

        /// <summary>
        /// Used when only a repository is supplied. It hands the repository to Init and leaves both
        /// private fields unset.
        /// </summary>
        public dt_dispatchmanagementService(Idt_dispatchmanagementRepository repository)
        : base(repository)
        {
            Init(repository);
        }

        public static Idt_dispatchmanagementService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_dispatchmanagementService>(); }
        }

        /// <summary>
        /// Marked so dependency injection picks this overload. It keeps the HTTP context accessor
        /// and the repository in fields but does not call Init.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public dt_dispatchmanagementService(
            Idt_dispatchmanagementRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }
    }
}
