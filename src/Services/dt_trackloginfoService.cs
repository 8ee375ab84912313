/*
 * Records operation outcomes as dt_trackloginfo rows. Both AddTrackLog overloads serialize their
 * input to JSON and mark the row 成功 or 失败 from content.Status. They prefix failure codes with 4
 * and save at once. Null input writes nothing, and save errors are returned in the response's
 * Message instead of being thrown.
 */
using Newtonsoft.Json;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    public class dt_trackloginfoService : ServiceBase<dt_trackloginfo, Idt_trackloginfoRepository>, Idt_trackloginfoService, IDependency
    {
        public dt_trackloginfoService(Idt_trackloginfoRepository repository)
          : base(repository)
        {
            Init(repository);
        }

        public static Idt_trackloginfoService Instance
        {
            get { return AutofacContainerModule.GetService<Idt_trackloginfoService>(); }
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        /// <param name="saveModel"></param>
        /// <param name="content"></param>
        /// <param name="logName"></param>
        /// <param name="logCode"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public WebResponseContent AddTrackLog(SaveModel saveModel, WebResponseContent content, string logName, string logCode, string description)
        {
            WebResponseContent responseContent = new WebResponseContent();
            try
            {
                // With either argument null nothing is logged, and the fresh empty response is
                // returned.
                if (saveModel == null || content == null) return responseContent;
                // Chooses what to record in the order MainData, then DelKeys, then DetailData, so
                // a save that carries both main and detail data logs only the main data.
                object addData = saveModel.MainData != null ? saveModel.MainData : saveModel.DelKeys != null ? saveModel.DelKeys : (object)saveModel.DetailData;
                // A failed result with logCode "01" is stored as "401" with content.Message; a
                // success keeps the code and an empty message. The operator is always the fixed
                // text admin.
                dt_trackloginfo trackLog = new dt_trackloginfo
                {
                    tracklog_name = logName,
                    tracklog_content = JsonConvert.SerializeObject(addData),
                    tracklog_createtime = System.DateTime.Now,
                    tracklog_type = content.Status ? "成功" : "失败",
                    tracklog_code = content.Status ? logCode : "4" + logCode,
                    tracklog_des = description,
                    tracklog_message = content.Status ? "" : content.Message,
                    tracklog_operator = "admin"
                };
                // The true flag saves immediately; a failure here lands in
                // responseContent.Message.
                repository.Add(trackLog, true);
            }
            catch (System.Exception ex)
            {
                responseContent.Message = ex.Message;
            }
            return responseContent;
        }

        /// <summary>
        /// Builds the same record as the SaveModel overload but serializes the whole entity,
        /// whatever its type.
        /// </summary>
        public WebResponseContent AddTrackLog<T>(T entity, WebResponseContent content, string logName, string logCode, string description)
        {
            WebResponseContent responseContent = new WebResponseContent();
            try
            {
                if (entity == null || content == null) return responseContent;
                dt_trackloginfo trackLog = new dt_trackloginfo
                {
                    tracklog_name = logName,
                    tracklog_content = JsonConvert.SerializeObject(entity),
                    tracklog_createtime = System.DateTime.Now,
                    tracklog_type = content.Status ? "成功" : "失败",
                    tracklog_code = content.Status ? logCode : "4" + logCode,
                    tracklog_des = description,
                    tracklog_message = content.Status ? "" : content.Message,
                    tracklog_operator = "admin"
                };
                // Saved immediately, and any error is reported through the returned Message as in
                // the other overload.
                repository.Add(trackLog, true);
            }
            catch (System.Exception ex)
            {
                responseContent.Message = ex.Message;
            }
            return responseContent;
        }
    }
}
