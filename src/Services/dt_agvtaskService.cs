/*
 * Service for AGV task rows whose delete override runs inside one database transaction. For
 * certain routes it asks MES to reschedule, then copies each task to history as ManualDeletion and
 * removes it. One constructor takes the interface repository and calls Init; the other, chosen by
 * ActivatorUtilities, takes the concrete repository and an IHttpContextAccessor. Failures come
 * back as error responses.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using RaldaDex.Repositories;

namespace RaldaDex.Services
{
    public class dt_agvtaskService : ServiceBase<dt_agvtask, Idt_agvtaskRepository>, Idt_agvtaskService, IDependency
    {
        /// <summary>
        /// Set only by the ActivatorUtilities constructor; the Init constructor leaves both fields
        /// null.
        /// </summary>
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly dt_agvtaskRepository _repository;

        public dt_agvtaskService(Idt_agvtaskRepository repository)
          : base(repository)
        {
            Init(repository);
        }
        public static Idt_agvtaskService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_agvtaskService>(); }
        }

        /// <summary>
        /// ActivatorUtilities picks this constructor when it creates the service, and it does not
        /// call Init.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public dt_agvtaskService(
            dt_agvtaskRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            ) : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public override WebResponseContent Del(object[] keys, bool delList = true)
        {
            WebResponseContent content = new WebResponseContent();
            try
            {
                // Returning an error response from inside the lambda stops the loop, so any
                // remaining keys are not processed.
                content = repository.DbContextBeginTransaction(() =>
                 {
                     foreach (var item in keys)
                     {
                         // A key that is not a Guid makes Parse throw, which ends up in the outer
                         // catch; keys with no matching row are skipped.
                         Guid id = Guid.Parse(item.ToString());
                         var model = repository.FindFirst(x => x.agv_id == id);
                         if (model == null) continue;
                         try
                         {
                             // Only tasks from an HCJ address to a JJK address involve MES: a
                             // destination also containing ZJ reschedules with 1, any other with
                             // 2. For example, HCJ01 to JJK-ZJ02 uses 1. A null reply aborts the
                             // delete.
                             if (model.agv_fromaddress.Contains("HCJ") && model.agv_toaddress.Contains("JJK"))
                             {
                                 if(model.agv_toaddress.Contains("ZJ"))
                                 {
                                     if (MESAPIInvoke.Reschedule(1) == null)
                                     {
                                         return WebResponseContent.Instance.Error("AGV任务删除失败");
                                     }
                                 }
                                 else
                                 {
                                     if (MESAPIInvoke.Reschedule(2) == null)
                                     {
                                         return WebResponseContent.Instance.Error("AGV任务删除失败");
                                     }
                                 }
                             }
                             // The history copy is written before the row is deleted and is tagged
                             // ManualDeletion.
                             dt_agvtask_htyRepository.Instance.AddTaskHistory(model, "ManualDeletion");
                             repository.Delete(model, true);
                         }
                         catch (Exception ex)
                         {
                             // Rethrows with the message only; the outer catch wraps it into the
                             // error response.
                             throw new Exception(ex.Message);
                         }
                     }
                     return WebResponseContent.Instance.OK("AGV任务删除成功");
                 });
            }
            catch (Exception ex)
            {
                content = WebResponseContent.Instance.Error("AGV任务删除失败,错误消息:" + ex.Message);
            }
            return content;
        }
    }
}
