/*
 * Service for dt_task_number that draws task numbers from the database sequence dbo.GetTaskNo
 * through the caller's repository and its Dapper context.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using System;

namespace RaldaDex.Services
{
    public class dt_task_numberService: ServiceBase<dt_task_number, Idt_task_numberRepository>, Idt_task_numberService, IDependency
    {
        public dt_task_numberService(Idt_task_numberRepository repository)
          : base(repository)
        {
            Init(repository);
        }
        public static Idt_task_numberService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_task_numberService>(); }
        }
        /// <summary>
        /// 获取任务号
        /// </summary>
        /// <param name="taskNumberRepository"></param>
        /// <param name="selectnum"></param>
        /// <returns></returns>
        public string GetTaskNumber(Idt_task_numberRepository taskNumberRepository, int selectnum = 1)
        {
            // With selectnum 1 the result is one sequence value. Any other value draws four and
            // joins them newest first with a trailing semicolon; for example, values 10 to 13 give
            // "13;12;11;10;".
            string task = "";
            try
            {
                if (selectnum == 1)
                {
                    var sql = "select next value for dbo.GetTaskNo";
                    task = taskNumberRepository.DapperContext.ExecuteScalar(sql).ToString();
                    }
                    else
                    {
                        var sql = "select next value for dbo.GetTaskNo";
                        // The count is fixed at four whatever selectnum holds, as long as it is
                        // not 1.
                        for (int i = 0; i < 4; i++)
                        {
                            task = taskNumberRepository.DapperContext.ExecuteScalar(sql).ToString() + ";" + task;
                        }
                    }
            }
            catch (Exception)
            {
                // Errors go to the caller unchanged.
                throw;
            }
            return task;
        }
    }
}
