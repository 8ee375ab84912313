/*
 * Service for AGV task history rows that hands its repository to ServiceBase and exposes a static
 * Instance resolved from the Autofac container.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    public class dt_agvtask_htyService: ServiceBase<dt_agvtask_hty, Idt_agvtask_htyRepository>, Idt_agvtask_htyService, IDependency
    {
        public dt_agvtask_htyService(Idt_agvtask_htyRepository repository)
          : base(repository)
        {
            // Called with the same repository the base constructor already received.
            Init(repository);
        }
        public static Idt_agvtask_htyService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_agvtask_htyService>(); }
        }
    }
}
