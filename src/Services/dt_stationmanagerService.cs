/*
 * Serves dt_stationmanager records through the generic ServiceBase layer with no extra methods,
 * and offers two constructors that differ only in whether an HTTP context accessor is taken.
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
    public class dt_stationmanagerService : ServiceBase<dt_stationmanager, Idt_stationmanagerRepository>, Idt_stationmanagerService, IService<dt_stationmanager>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Mirrors the repository given to the base class, but is set only in the two-argument
        /// constructor.
        /// </summary>
        private readonly Idt_stationmanagerRepository _repository;//访问数据库

        public dt_stationmanagerService(Idt_stationmanagerRepository repository)
        : base(repository)
        {
            // Only this constructor calls Init, and neither private field is assigned here.
            Init(repository);
        }

        /// <summary>
        /// Makes ActivatorUtilities prefer this overload whenever both arguments are available.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public dt_stationmanagerService(
            Idt_stationmanagerRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static Idt_stationmanagerService Instance
        {
            // Each access goes back to the Autofac container, and no instance is kept in this
            // class.
            get { return AutofacContainerModule.GetService<Idt_stationmanagerService>(); } }
    }
}
