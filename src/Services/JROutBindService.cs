/*
 * Provides JROutBind records through the generic ServiceBase layer with no operations of its own,
 * and can be constructed with or without an HTTP context accessor.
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
    public class JROutBindService : ServiceBase<JROutBind, IJROutBindRepository>, IJROutBindService, IService<JROutBind>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Holds the same repository that is passed to the base class, but only when the
        /// two-argument constructor runs.
        /// </summary>
        private readonly IJROutBindRepository _repository;//访问数据库

        public JROutBindService(IJROutBindRepository repository)
        : base(repository)
        {
            // This overload calls Init but assigns neither private field.
            Init(repository);
        }

        [ActivatorUtilitiesConstructor]
        public JROutBindService(
            IJROutBindRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static IJROutBindService Instance
        {
            // Resolves the service from the Autofac container each time it is read.
            get { return AutofacContainerModule.GetService<IJROutBindService>(); } }
    }
}
