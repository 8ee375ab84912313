/*
 * Posts equipment, storage and AGV events to a MES web service and turns each reply into a
 * MESback. Each public call builds a request object and serializes it to JSON. It posts the JSON
 * to a URL held in the static fields and parses the reply. A null reply or any exception is logged
 * and rethrown as a plain Exception that carries only the message. Several calls also record the
 * reply's Code and Message against an interface name through UpdateInterfaceInfo. PreTask,
 * Reschedule and OutNeedStosk return null instead of the reply when its Code is positive.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DORDEBEX_Common.Tools;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RaldaDex.Repositories;
using RaldaDex.IRepositories;
using RaldaDex.Services;
using Microsoft.Extensions.Primitives;

namespace RaldaDex
{
    public class MESAPIInvoke
    {
        /// <summary>
        /// Each URL is read from configuration once, when the class is first used, so a later
        /// configuration change is not seen by these calls while the process runs.
        /// </summary>
        public static string upperMaterURL = ConfigUtil.GetConfiguration["upperMaterURL"];
        public static string lowerMaterURL = ConfigUtil.GetConfiguration["lowerMaterURL"];
        public static string BindMaterURL = ConfigUtil.GetConfiguration["BindMaterURL"];
        public static string StockChangeURL = ConfigUtil.GetConfiguration["StockChangeURL"];
        public static string AgvStatusURL = ConfigUtil.GetConfiguration["AgvStatusURL"];
        public static string StockMaterBindsURL = ConfigUtil.GetConfiguration["StockMaterBindsURL"];
        public static string NeedStoskURL = ConfigUtil.GetConfiguration["NeedStoskURL"];
        public static string StockMaterMoveURL = ConfigUtil.GetConfiguration["StockMaterMoveURL"];
        public static string BakingFeedingBindingURL = ConfigUtil.GetConfiguration["BakingFeedingBindingURL"];
        public static string PreTaskURL = ConfigUtil.GetConfiguration["PreTaskURL"];
        public static string RescheduleURL = ConfigUtil.GetConfiguration["RescheduleURL"];
        /// <summary>
        /// Stores the latest outcome of one MES call on the row whose InterfaceName matches. It
        /// overwrites TaskID, DeviceID, Code, Message and time, so the row only ever holds the
        /// newest call. A fresh VOLContext is opened per call and disposed when the method returns.
        /// Any exception during lookup or update is caught and dropped, so recording never changes
        /// what the calling method returns or throws.
        /// </summary>
        public static void UpdateInterfaceInfo(string InterfaceName, string TaskID, string DeviceID, int Code, string Message)
        {
            using var context = new VOLContext();
            var InterfaceInfoRepository = new InterfaceInfoRepository(context);
            try
            {
                // Only an existing row is updated; nothing here creates a row for an interface
                // name that has none.
                var info = InterfaceInfoRepository.FindFirst(s => s.InterfaceName == InterfaceName);
                info.TaskID = TaskID;
                info.DeviceID = DeviceID;
                info.Code = Code;
                info.Message = Message;
                info.updatetime = DateTime.Now;
                InterfaceInfoRepository.Update(info, true);
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 设备请求上料
        /// </summary>
        public static MESback EquipFeeding(string Devid, string BatchNo)
        {
            try
            {
                // Blocks the calling thread for ten seconds before anything is logged or sent, so
                // every feeding request takes at least that long.
                Task.Delay(10000).Wait();
                WriteLog.Info("设备请求上料").Write(string.Format("EquipFeeding接口调用开始,设备编号:{0}工单号:{1}{2}", Devid, BatchNo, DateTime.Now.ToString()), "设备请求上料");
                EquipONorUPrequest request = new EquipONorUPrequest();
                request.Devid = Devid;
                request.BatchNo = BatchNo;
                var postData = JsonConvert.SerializeObject(request);
                var strResponse = HttpHelper.PostByPara(upperMaterURL, postData);
                // A null reply is turned into an exception so it reaches the catch below, which
                // logs it and rethrows; this method therefore returns a parsed reply or throws,
                // never null.
                if (strResponse == null)
                {
                    throw new Exception();
                }

                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                // TaskID is recorded as empty here; among these calls only OutNeedStosk records a
                // task number.
                UpdateInterfaceInfo("EquipFeeding", "", Devid, back.Code, back.Message);
                WriteLog.Info("设备请求上料").Write(string.Format("EquipFeeding接口调用结束{0}{1}", strResponse, DateTime.Now.ToString()), "设备请求上料");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("设备请求上料").Write("EquipFeeding接口调用异常:" + ex.Message, "设备请求上料");
                // Rethrows as a new Exception holding just the message, so callers get neither the
                // original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 设备请求下料
        /// </summary>
        public static MESback EquipUnloading(string Devid, string BatchNo)
        {
            // Same flow as EquipFeeding, but it posts to lowerMaterURL and records under
            // "EquipUnloading", without the initial ten-second wait.
            try
            {
                WriteLog.Info("设备请求下料").Write(string.Format("EquipUnloading接口调用开始,设备编号:{0}工单号:{1}{2}", Devid, BatchNo, DateTime.Now.ToString()), "设备请求下料");
                EquipONorUPrequest request = new EquipONorUPrequest();
                request.Devid = Devid;
                request.BatchNo = BatchNo;
                var postData = JsonConvert.SerializeObject(request);
                var strResponse = HttpHelper.PostByPara(lowerMaterURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }

                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                UpdateInterfaceInfo("EquipUnloading", "", Devid, back.Code, back.Message);
                WriteLog.Info("设备请求下料").Write(string.Format("EquipUnloading接口调用结束{0}{1}", strResponse, DateTime.Now.ToString()), "设备请求下料");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("设备请求下料").Write("EquipUnloading接口调用异常:" + ex.Message, "设备请求下料");
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// MES解绑物料绑定设备
        /// </summary>
        public static MESback BindMaterialDevid(string DevidGet, string DevidPut, string MaterialType, string BarCode, string MaterialStatus)
        {
            // Unlike the feeding calls, the reply is not recorded through UpdateInterfaceInfo, and
            // the end log repeats the inputs rather than the raw reply.
            try
            {
                WriteLog.Info("BindMaterialDevid").Write(string.Format("BindMaterialDevid接口调用开始,DevidGet:{0}DevidPut:{1}MaterialType:{2}BarCode:{3}MaterialStatus:{4}{5}", DevidGet, DevidPut, MaterialType, BarCode, MaterialStatus, DateTime.Now.ToString()), "BindMaterialDevid");
                BindMaterrequest request = new BindMaterrequest();
                request.DevidGet = DevidGet;
                request.DevidPut = DevidPut;
                request.MaterialType = MaterialType;
                request.BarCode = BarCode;
                request.MaterialStatus = MaterialStatus;
                var postData = JsonConvert.SerializeObject(request);
                var strResponse = HttpHelper.PostByPara(BindMaterURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }

                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                WriteLog.Info("BindMaterialDevid").Write(string.Format("BindMaterialDevid接口调用结束,DevidGet:{0}DevidPut:{1}MaterialType:{2}BarCode:{3}MaterialStatus:{4}{5}", DevidGet, DevidPut, MaterialType, BarCode, MaterialStatus, DateTime.Now.ToString()), "BindMaterialDevid");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("BindMaterialDevid").Write("BindMaterialDevid接口调用异常：" + ex.Message, "BindMaterialDevid");
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// AGV仓位状态变更
        /// </summary>
        public static MESback AgvStockChange(string CallSn, string DevidGet, string DevidPut, string MaterialType, string BarCode, string MaterialStatus)
        {
            // Sends CallSn plus the same five fields BindMaterialDevid sends; the logs carry no
            // request or reply content and the reply is not recorded as interface info.
            try
            {
                WriteLog.Info("AgvStockChange").Write("AgvStockChange接口调用开始", "AgvStockChange");
                StockChangerequest request = new StockChangerequest();
                request.CallSn = CallSn;
                request.DevidGet = DevidGet;
                request.DevidPut = DevidPut;
                request.MaterialType = MaterialType;
                request.BarCode = BarCode;
                request.MaterialStatus = MaterialStatus;

                var postData = JsonConvert.SerializeObject(request);
                var strResponse = HttpHelper.PostByPara(StockChangeURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }

                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                WriteLog.Info("AgvStockChange").Write("AgvStockChange接口调用结束", "AgvStockChange");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("AgvStockChange").Write("AgvStockChange接口调用异常：" + ex.Message, "AgvStockChange");
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 上传AGV实时状态信息
        /// </summary>
        public static MESback UploadAgvStatus(string AgvCode, string RunningTime, string RealtimeSpeed, string HandState, string AbnormalState)
        {
            // Uses a different transport from the other calls. The request is converted to JSON
            // and wrapped as the only element of a JArray. It is then sent through
            // WebApiHelper.SendInfoToWebAPI, which returns a JObject; that object is turned back
            // into a string only to be parsed as MESback.
            try
            {
                WriteLog.Info("UploadAgvStatus").Write("UploadAgvStatus接口调用开始", "UploadAgvStatus");
                AgvStatusrequest request = new AgvStatusrequest();
                request.AgvCode = AgvCode;
                request.RunningTime = RunningTime;
                request.RealtimeSpeed = RealtimeSpeed;
                request.HandState = HandState;
                request.AbnormalState = AbnormalState;
                JArray ja = new JArray();
                ja.Add(WebApiHelper.GetJson(request));
                JObject result = WebApiHelper.SendInfoToWebAPI(AgvStatusURL, "", "Post", ja);
                // A null JObject means no usable reply and is rethrown through the catch like the
                // null string replies elsewhere.
                if (result == null)
                {
                    throw new Exception();
                }

                var back = WebApiHelper.ParseFromJson<MESback>(result.ToString());
                WriteLog.Info("UploadAgvStatus").Write("UploadAgvStatus接口调用结束" + result, "UploadAgvStatus");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("UploadAgvStatus").Write("UploadAgvStatus接口调用异常：" + ex.Message, "UploadAgvStatus");
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 入库立库/缓存线边仓库预定
        /// </summary>
        public static MESback PreTask(int InType)
        {
            try
            {
                // InType is the only field sent; the log labels it as the inbound location.
                WriteLog.Info("入库预定").Write(string.Format("PreTask接口调用开始，入库地址：{0}{1}", InType, DateTime.Now.ToString()), "入库预定");
                PreStoreClass request = new PreStoreClass();
                request.InType = InType;
                var postData = JsonConvert.SerializeObject(request);

                var strResponse = HttpHelper.PostByPara(PreTaskURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }
                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                WriteLog.Info("入库预定").Write(string.Format("PreTask接口调用结束,返回结果：{0}{1}", strResponse, DateTime.Now.ToString()), "入库预定");
                // A positive Code counts as a refusal and is reported as null, while zero or a
                // negative Code returns the reply. For example, Code 1 gives null and Code 0 gives
                // the MESback, so callers must check for null as well as catch exceptions.
                if (back.Code > 0) return null;
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("入库预定").Write("PreTask接口调用异常：" + ex.Message, "入库预定");
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 入库立库/缓存线边仓库解绑预定
        /// </summary>
        public static MESback Reschedule(int InType)
        {
            try
            {
                // Mirrors PreTask: it posts the same InType body to RescheduleURL and applies the
                // same rule that a positive Code yields null.
                WriteLog.Info("解绑预定入库任务").Write(string.Format("Reschedule接口调用开始，入库地址：{0}{1}", InType, DateTime.Now.ToString()), "解绑预定入库任务");
                PreStoreClass request = new PreStoreClass();
                request.InType = InType;
                var postData = JsonConvert.SerializeObject(request);

                var strResponse = HttpHelper.PostByPara(RescheduleURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }
                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                WriteLog.Info("解绑预定入库任务").Write(string.Format("Reschedule接口调用结束,返回结果：{0}{1}", strResponse, DateTime.Now.ToString()), "解绑预定入库任务");
                if (back.Code > 0) return null;
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("解绑预定入库任务").Write("Reschedule接口调用异常：" + ex.Message, "解绑预定入库任务");
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 立库入库物料绑定
        /// </summary>
        public static MESback InStockMaterBind(string Devid, string MaterialType, string BarCode, string MaterialStatus, int InType)
        {
            try
            {
                WriteLog.Info("入库物料绑定").Write(string.Format("InStockMaterBind接口调用开始，当前设备：{0}，物料类型：{1},物料条码：{2},物料状态：{3}{4}", Devid, MaterialType, BarCode, MaterialStatus, DateTime.Now.ToString()), "入库物料绑定");
                StockMaterBindsrequest request = new StockMaterBindsrequest();
                request.Devid = Devid;
                request.MaterialType = MaterialType;
                request.BarCode = BarCode;
                request.MaterialStatus = MaterialStatus;
                request.InType = InType;

                var postData = JsonConvert.SerializeObject(request);
                var strResponse = HttpHelper.PostByPara(StockMaterBindsURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }
                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                // The reply is recorded under "InStockMaterBind" and returned whatever its Code,
                // so judging success is left to the caller.
                UpdateInterfaceInfo("InStockMaterBind", "", Devid, back.Code, back.Message);
                WriteLog.Info("入库物料绑定").Write(string.Format("InStockMaterBind接口调用结束,返回结果：{0}{1}", strResponse, DateTime.Now.ToString()), "入库物料绑定");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("入库物料绑定").Write("InStockMaterBind接口调用异常：" + ex.Message, "入库物料绑定");
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 立库出库要料
        /// </summary>
        public static MESback OutNeedStosk(string TaskID, List<string> Devid, int OutType, string MaterialType, string ProcessName, string DeviceID)
        {
            try
            {
                // Devid is a list of device codes sent as a JSON array. DeviceID is a single
                // identifier that is also sent, and it is used for the log and the interface
                // record.
                NeedStoskrequest request = new NeedStoskrequest();
                WriteLog.Info("出库要料").Write(string.Format("OutNeedStosk接口调用开始,:任务号{0},设备编号{1}出库类型{2}物料类型{3}{4}", TaskID, DeviceID, OutType, MaterialType, DateTime.Now.ToString()), "出库要料");
                request.Devid = Devid;
                request.MaterialType = MaterialType;
                request.OutType = OutType;
                request.TaskID = TaskID;
                request.DeviceID = DeviceID;
                request.ProcessName = ProcessName;
                var postData = JsonConvert.SerializeObject(request);

                var strResponse = HttpHelper.PostByPara(NeedStoskURL, postData);
                if (strResponse == null)
                {
                    // Here a null reply returns null instead of throwing, so a null result from
                    // this method means either no reply or a refused request.
                    return null;
                }
                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                // Recorded before the Code check, so refused requests are stored in interface info
                // too.
                UpdateInterfaceInfo("OutNeedStosk", TaskID, DeviceID, back.Code, back.Message);
                WriteLog.Info("出库要料").Write(string.Format("OutNeedStosk接口调用结束,{0}{1}{2}", postData, strResponse, DateTime.Now.ToString()), "出库要料");
                if (back.Code > 0) return null;
                // After an accepted reply the thread sleeps three seconds before returning, so a
                // successful call lasts at least that long after the reply arrives.
                Thread.Sleep(3000);
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("出库要料").Write("OutNeedStosk接口调用异常：" + ex.Message, "出库要料");
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 物料搬走（出库确认）
        /// </summary>
        public static MESback OutStockMaterMove(string Devid, string MaterialType, int OutType,int sum)
        {
            try
            {
                WriteLog.Info("出库物料确认搬走").Write(string.Format("OutStockMaterMove接口调用开始缓存架编号：{0}\t物料类型：{1}\t出库类型:{2}\t{3}", Devid, MaterialType, OutType,DateTime.Now.ToString()), "出库物料确认搬走");
                StockMaterMoverequest request = new StockMaterMoverequest();
                request.Devid = Devid;
                request.MaterialType = MaterialType;
                request.OutType = OutType;
                // sum is set only when Devid contains "FBT" (case-sensitive); for other devices it
                // keeps whatever value StockMaterMoverequest starts with. A null Devid throws here
                // and surfaces through the catch.
                if (Devid.Contains("FBT"))
                {
                    request.sum = sum;
                }
                var postData = JsonConvert.SerializeObject(request);
                var strResponse = HttpHelper.PostByPara(StockMaterMoveURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }
                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                UpdateInterfaceInfo("OutStockMaterMove", "", Devid, back.Code, back.Message);
                WriteLog.Info("出库物料确认搬走").Write(string.Format("OutStockMaterMove接口调用结束{0}{1}{2}", postData, strResponse, DateTime.Now.ToString()), "出库物料确认搬走");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("出库物料确认搬走").Write("OutStockMaterMove接口调用异常：" + ex.Message, "出库物料确认搬走");
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 烘箱物料绑定
        /// </summary>
        public static MESback BakingFeedingBinding(string Devid, List<BakingClass> Materials)
        {
            try
            {
                // ElementAtOrDefault with ?. lets the start log handle lists with fewer than two
                // materials by writing empty fields for missing entries; a null list throws here
                // instead.
                WriteLog.Info("烘箱物料绑定").Write(string.Format("BakingFeedingBinding接口调用开始,烘箱编码：{0}\t条码1：{1}\t物料类型1：{2}\t条码2{3}\t物料类型2：{4}\t{5}", Devid, Materials.ElementAtOrDefault(0)?.BarCode, Materials.ElementAtOrDefault(0)?.MaterialType, Materials.ElementAtOrDefault(1)?.BarCode, Materials.ElementAtOrDefault(1)?.MaterialType, DateTime.Now.ToString()), "烘箱物料绑定");
                BakingFeedingClass request = new BakingFeedingClass();
                request.Materials = new List<BakingClass>();
                request.Devid = Devid;
                
                // Only MaterialType and BarCode of each entry are copied into new BakingClass
                // objects, and those copies are what is serialized. Each copy is logged twice per
                // line, once read back from the request list by index and once from the local
                // variable.
                for (int i = 0; i < Materials.Count; i++)
                {
                    BakingClass material = new BakingClass();
                    material.MaterialType = Materials[i].MaterialType;
                    material.BarCode = Materials[i].BarCode;
                    request.Materials.Add(material);
                    WriteLog.Info("烘箱物料绑定").Write("BakingFeedingBinding接口调用" + request.Materials[i].BarCode + "\t" + request.Materials[i].MaterialType + "\t" + material.BarCode + "\t" + material.MaterialType + DateTime.Now.ToString(), "烘箱物料绑定");
                }
                var postData = JsonConvert.SerializeObject(request);

                var strResponse = HttpHelper.PostByPara(BakingFeedingBindingURL, postData);
                if (strResponse == null)
                {
                    throw new Exception();
                }
                var back = WebApiHelper.ParseFromJson<MESback>(strResponse);
                UpdateInterfaceInfo("BakingFeedingBinding", "", Devid, back.Code, back.Message);
                WriteLog.Info("烘箱物料绑定").Write(string.Format("BakingFeedingBinding接口调用结束{0}{1}{2}", postData, strResponse, DateTime.Now.ToString()), "烘箱物料绑定");
                return back;
            }
            catch (Exception ex)
            {
                WriteLog.Info("烘箱物料绑定").Write("BakingFeedingBinding接口调用异常：" + ex.Message, "烘箱物料绑定");
                throw new Exception(ex.Message);
            }
        }
    }
}
