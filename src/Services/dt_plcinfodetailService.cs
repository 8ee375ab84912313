/*
 * Serves PLC info detail rows entirely through the generic base service. The constructor passes
 * the repository to Init, and Instance resolves the interface from the Autofac container on each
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
    public class dt_plcinfodetailService : ServiceBase<dt_plcinfodetail, Idt_plcinfodetailRepository>, Idt_plcinfodetailService, IDependency
    {
        public dt_plcinfodetailService(Idt_plcinfodetailRepository repository)
        : base(repository)
        {
            Init(repository);
        }

        public static Idt_plcinfodetailService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_plcinfodetailService>(); }
        }
    }
}
