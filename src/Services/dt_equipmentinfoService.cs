/*
 * Serves dt_equipmentinfo records through the generic ServiceBase layer without adding operations,
 * and can be built with or without an HTTP context accessor.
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
    public class dt_equipmentinfoService : ServiceBase<dt_equipmentinfo, Idt_equipmentinfoRepository>, Idt_equipmentinfoService, IService<dt_equipmentinfo>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Filled only by the accessor-taking constructor; under the single-argument overload it
        /// remains null.
        /// </summary>
        private readonly Idt_equipmentinfoRepository _repository;//访问数据库

        public dt_equipmentinfoService(Idt_equipmentinfoRepository repository)
        : base(repository)
        {
            // This overload runs Init but leaves both private fields unassigned.
            Init(repository);
        }

        /// <summary>
        /// ActivatorUtilities picks this overload when it can resolve both parameters.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public dt_equipmentinfoService(
            Idt_equipmentinfoRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static Idt_equipmentinfoService Instance
        {
            // Looks the service up in the Autofac container on each read rather than holding a
            // reference.
            get { return AutofacContainerModule.GetService<Idt_equipmentinfoService>(); } }
    }
}
