/*
 * Service contract for dt_task_number that adds GetTaskNumber, which receives the repository it
 * reads from as a parameter rather than using its own.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.IServices
{
	public interface Idt_task_numberService : IService<dt_task_number>
	{
        /// <summary>
        /// 取任务号:selectnum为1时一个,否则四个以;连接
        /// </summary>
        string GetTaskNumber(Idt_task_numberRepository taskNumberRepository, int selectnum = 1);
    }
}
