/*
 * Serves equipment records through the generic ServiceBase layer and adds no operations, with
 * constructors for use with or without an HTTP context accessor.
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
    public class equipmentService : ServiceBase<equipment, IequipmentRepository>, IequipmentService, IService<equipment>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Assigned only in the two-argument constructor and null otherwise.
        /// </summary>
        private readonly IequipmentRepository _repository;//访问数据库

        public equipmentService(IequipmentRepository repository)
        : base(repository)
        {
            // Calls Init, which the accessor-taking overload does not do.
            Init(repository);
        }

        /// <summary>
        /// Chosen by ActivatorUtilities over the single-argument overload when both parameters can
        /// be resolved.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public equipmentService(
            IequipmentRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static IequipmentService Instance
        {
            // Resolves the service from the Autofac container on every read.
            get { return AutofacContainerModule.GetService<IequipmentService>(); } }
    }
}
