/*
 * Lets an operator overwrite a storage location's editable fields from a page form. Update reads
 * every value out of the submitted main data and finds the location by id through the inherited
 * repository. Inside a repository transaction callback it then assigns the fields, saves the
 * entity and writes a log entry. Any exception raised along the way becomes an error response
 * instead of propagating to the caller.
 */
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using DORDEBEX_Entity.DomainModels;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using System;
using Microsoft.AspNetCore.Http;
using System.Linq.Expressions;
using DORDEBEX_Core.Enums;
using Microsoft.Extensions.DependencyInjection;
using DORDEBEX_Common;
using DORDEBEX_Common.Tools;

namespace RaldaDex.Services
{
    public class base_ware_locationService : ServiceBase<base_ware_location, Ibase_ware_locationRepository>, Ibase_ware_locationService, IService<base_ware_location>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Set only by the two-argument constructor; Update works through the lowercase repository
        /// member, not this field.
        /// </summary>
        private readonly Ibase_ware_locationRepository _repository;//访问数据库

        public base_ware_locationService(Ibase_ware_locationRepository repository)
        : base(repository)
        {
            Init(repository);
        }

        [ActivatorUtilitiesConstructor]
        public base_ware_locationService(
            Ibase_ware_locationRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static Ibase_ware_locationService Instance
        {
            get { return AutofacContainerModule.GetService<Ibase_ware_locationService>(); } }
        /// <summary>
        /// 人工修改货位信息
        /// </summary>
        /// <param name="saveModel"></param>
        /// <returns></returns>
        public override WebResponseContent Update(SaveModel saveModel)
        {
            WebResponseContent content = new WebResponseContent();
            try
            {
                //取出主表数据
                #region 获取页面参数
                var dic = saveModel.MainData;
                // All ten values are read and converted before any database access. A null value,
                // a malformed Guid or a non-numeric layer, column, row or status fails here, and
                // the catch block below reports it with nothing changed.
                Guid id = Guid.Parse(dic["id"].ToString());
                string upper_code = dic["upper_code"].ToString();
                string down_code = dic["down_code"].ToString();
                string area = dic["area"].ToString();
                string equipment_type = dic["equipment_type"].ToString();
                string name = dic["name"].ToString();
                int logic_layer = Convert.ToInt32(dic["logic_layer"].ToString());
                int logic_col = Convert.ToInt32(dic["logic_col"].ToString());
                int logic_row = Convert.ToInt32(dic["logic_row"].ToString());
                string location_state = dic["location_state"].ToString();
                int status = Convert.ToInt32(dic["status"].ToString());

                #endregion

                //指定字段赋值
                base_ware_location BaseWare = repository.FindFirst(x => x.id == id);

                // An unknown id returns an error that names the id, and no record is created.
                if (BaseWare == null)
                {
                    return WebResponseContent.Instance.Error($"未找到该数据,id:{id}");
                }

                //接收页面传递的实体并对部分字段更新
                content = repository.DbContextBeginTransaction(() =>
                    {
                        BaseWare.upper_code = upper_code;
                        BaseWare.down_code = down_code;
                        BaseWare.area = area;
                        BaseWare.equipment_type = equipment_type;
                        BaseWare.name = name;
                        BaseWare.logic_layer = logic_layer;
                        BaseWare.logic_col = logic_col;
                        BaseWare.logic_row = logic_row;
                        BaseWare.location_state = location_state;
                        BaseWare.status = status;
                        repository.Update(BaseWare, true);
                        // The message puts the state directly before the timestamp with no
                        // separator, for example 货位编码：A01, a tab, 货位状态：Free, then the current
                        // time.
                        WriteLog.Info("人工更改货位状态").Write("货位编码：" + BaseWare.upper_code + "\t货位状态：" + BaseWare.location_state + DateTime.Now.ToString(), "人工更改货位状态");
                        return WebResponseContent.Instance.OK("货位信息修改成功");
                    });
            }
            catch (Exception ex)
            {
                // Any failure that reaches this catch, including parse errors from above, is
                // reported with the exception message appended.
                content = WebResponseContent.Instance.Error("货位信息修改失败,错误消息:" + ex.Message);
            }
            return content;
        }
    }
}
