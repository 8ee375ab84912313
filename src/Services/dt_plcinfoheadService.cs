/*
 * Serves PLC info head rows entirely through the generic base service. The constructor passes the
 * repository to Init, and Instance resolves the interface from the Autofac container on each
 * access.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    /// <summary>
    /// PLC信息数据接口实现
    /// </summary>
    public class dt_plcinfoheadService : ServiceBase<dt_plcinfohead, Idt_plcinfoheadRepository>, Idt_plcinfoheadService, IDependency
    {
        public dt_plcinfoheadService(Idt_plcinfoheadRepository repository)
        : base(repository)
        {
            Init(repository);
        }

        public static Idt_plcinfoheadService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_plcinfoheadService>(); }
        }
    }
}
