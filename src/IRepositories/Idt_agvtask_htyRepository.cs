/*
 * Declares the history repository contract, which adds to IRepository the single step that
 * archives a live task.
 */
using DORDEBEX_Core.BaseProvider;
using RaldaDex.IRepositories;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// dt_agvtask_history表的数据模型操作接口
    /// </summary>
    public interface Idt_agvtask_htyRepository: IDependency,IRepository<dt_agvtask_hty>
    {
        /// <summary>
        /// Copies the given task into a new history row, with operatetype recorded as both its
        /// operate type and its task state.
        /// </summary>
        void AddTaskHistory(dt_agvtask agvtask, string operatetype);
    }
}
