/*
 * Handles line-side loading requests from a handheld device. GroupStock checks that the named
 * shelf has no pending binding and that its storage location exists and is free. It then marks the
 * location as pre-grouped and records the request as a new pending binding. A process-wide lock
 * serializes these calls, and every failure returns code 1 with the exception message.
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
using System;
using RaldaDex.Repositories;
using DORDEBEX_Common;

namespace RaldaDex.Services
{
    public class bill_pda_groupdiskService : ServiceBase<bill_pda_groupdisk, Ibill_pda_groupdiskRepository>, Ibill_pda_groupdiskService, IService<bill_pda_groupdisk>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly Ibill_pda_groupdiskRepository _repository;//访问数据库
        /// <summary>
        /// Static, so every instance of the service in the process shares this one lock.
        /// </summary>
        private static readonly object GroupStockLock = new object();//同一时间只绑定一个货架

        public bill_pda_groupdiskService(Ibill_pda_groupdiskRepository repository)
        : base(repository)
        {
            Init(repository);
        }

        [ActivatorUtilitiesConstructor]
        public bill_pda_groupdiskService(
            Ibill_pda_groupdiskRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static Ibill_pda_groupdiskService Instance
        {
            get { return AutofacContainerModule.GetService<Ibill_pda_groupdiskService>(); } }

        /// <summary>
        /// 线边上料
        /// </summary>
        /// <param name="saveModel"></param>
        /// <returns></returns>
        public MESback GroupStock(PDAGroupRequest saveModel)
        {
            var mesback = new MESback();
            // The lock covers the whole try/catch, so no other GroupStock call in this process
            // runs between the checks and the two writes.
            lock (GroupStockLock)
            try
            {
                //验证

                //验证货架是否执行中
                if(_repository.FindFirst(v=>v.Devid==saveModel.CacheNumber && v.ishandle==1)!=null)
                {
                    throw new Exception($"当前货架{saveModel.CacheNumber}存在未执行的绑定数据，请稍后");
                }

                //验证货位状态
                var location = base_ware_locationRepository.Instance.FindFirst(f=>f.upper_code== saveModel.CacheNumber);
                if(location==null)
                {
                    throw new Exception($"当前货架{saveModel.CacheNumber}不存在");
                }
                // The state is compared by enum name, so only a location whose state string equals
                // Free passes. After a successful call the state reads PreGroup, which also blocks
                // a repeat request.
                if(location.location_state!= LocationStateEnum.Free.ToString())
                {
                    throw new Exception($"当前货架{saveModel.CacheNumber}存储状态不为空，请稍后");
                }

                //修改货位状态为预组盘
                location.location_state = LocationStateEnum.PreGroup.ToString();
                base_ware_locationRepository.Instance.Update(location, true);

                //记录MES物料描述
                bill_pda_groupdisk bill_pda_groupdisk = new bill_pda_groupdisk //MES反馈
                {
                    group_id = Guid.NewGuid(),
                    Devid= saveModel.CacheNumber,
                    MaterialType = saveModel.WorkNumber,
                    BarCode = saveModel.BarCode,
                    MaterialStatus = "OK",
                    ishandle=1,
                    group_creator="WCS",//MES没有传递
                    group_createtime=DateTime.Now,
                    Remark1=saveModel.Type,
                    Remark2=saveModel.UM,
                    Remark3=saveModel.MM
                };

                // The record stores the shelf code in Devid, WorkNumber in MaterialType, and Type,
                // UM and MM in Remark1 to Remark3, with a fixed OK status and WCS as creator.
                _repository.Add(bill_pda_groupdisk, true);
                // Code 0 means success and is set only after both writes return.
                mesback.Code = 0;
            }
            catch (Exception ex)
            {
                mesback.Code = 1;
                mesback.Message = ex.Message;
            }

            return mesback;
            

        }
    }
}
