/*
 * Tests the MESAPIInvoke calls over HTTP. The main test runs each call against the MES the app is
 * configured with and checks several things: the answer code, the path echoed in Message, growth
 * of that call's daily log file, and, for calls that record, the InterfaceInfo row. Other tests
 * point chosen static URLs at a FakeMes or at a closed port to check null results and exceptions.
 * Those URLs are static and shared, so each test that changes them restores the saved values in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DORDEBEX_Entity.DomainModels;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDex.Tests
{
    /// <summary>
    /// The eleven MESAPIInvoke calls against the MES stand-in (its Message repeats the body it got),
    /// or against a test's own MES.
    /// </summary>
    [Collection("app")]
    public class MesTests
    {
        /// <summary>
        /// Parses the text from the first brace in Message as JSON to recover the echoed request.
        /// For example, a Message of received /api/PreTask {"InType":1} gives an object whose
        /// InType is 1. A Message with no brace makes Substring throw.
        /// </summary>
        private static JObject Sent(MESback back) => JObject.Parse(back.Message.Substring(back.Message.IndexOf('{')));

        private static long LogLength(string name)
        {
            // The path is Log/name/name_yyyyMMdd.log under the app's base directory, for today's
            // date, and a missing file counts as length 0.
            var file = new FileInfo(Path.Combine(AppContext.BaseDirectory, "Log", name, $"{name}_{DateTime.Now:yyyyMMdd}.log"));
            return file.Exists ? file.Length : 0;
        }

        [Fact]
        public void Each_call_sends_its_request_returns_the_answer_logs_and_records_its_InterfaceInfo_row()
        {
            // A random suffix makes the device id unique to this run, so the Contains and row
            // checks cannot match older data.
            string dev = "DEV-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Records marks the calls that are expected to write an InterfaceInfo row.
            var calls = new (string Path, string Log, Func<MESback> Call, bool Records)[]
            {
                ("EquipFeeding", "设备请求上料", () => MESAPIInvoke.EquipFeeding(dev, "WO1"), true),
                ("EquipUnloading", "设备请求下料", () => MESAPIInvoke.EquipUnloading(dev, "WO1"), true),
                ("BindMaterialDevid", "BindMaterialDevid", () => MESAPIInvoke.BindMaterialDevid(dev, "PUT", "M1", "BC1", "OK"), false),
                ("AgvStockChange", "AgvStockChange", () => MESAPIInvoke.AgvStockChange("SN1", dev, "PUT", "M1", "BC1", "OK"), false),
                ("UploadAgvStatus", "UploadAgvStatus", () => MESAPIInvoke.UploadAgvStatus(dev, "10", "1.5", "0", "0"), false),
                ("PreTask", "入库预定", () => MESAPIInvoke.PreTask(1), false),
                ("Reschedule", "解绑预定入库任务", () => MESAPIInvoke.Reschedule(2), false),
                ("InStockMaterBind", "入库物料绑定", () => MESAPIInvoke.InStockMaterBind(dev, "M1", "BC1", "OK", 1), true),
                ("OutNeedStosk", "出库要料", () => MESAPIInvoke.OutNeedStosk("T1", new List<string> { "HCJ1" }, 1, "M1", "P1", dev), true),
                ("OutStockMaterMove", "出库物料确认搬走", () => MESAPIInvoke.OutStockMaterMove(dev, "M1", 1, 0), true),
                ("BakingFeedingBinding", "烘箱物料绑定", () => MESAPIInvoke.BakingFeedingBinding(dev, new List<BakingClass> { new BakingClass { BarCode = "BC1", MaterialType = "M1" }, new BakingClass { BarCode = "BC2", MaterialType = "M2" } }), true),
            };
            foreach (var (path, log, call, records) in calls)
            {
                long logLength = LogLength(log);
                // Taken one second early, so a row stamped within the same second still passes the
                // >= check.
                DateTime before = DateTime.Now.AddSeconds(-1);

                MESback back = call();

                Assert.Equal(0, back.Code);
                Assert.StartsWith($"received /api/{path} ", back.Message);
                // The path is given as the failure message so that a failed assertion names the
                // call.
                Assert.True(LogLength(log) > logLength, path);
                // PreTask and Reschedule take no device id, so their echoed body is checked for
                // InType instead.
                if (path == "PreTask" || path == "Reschedule")
                {
                    Assert.Equal((path == "PreTask" ? 1 : 2), (int)Sent(back)["InType"]);
                    continue;
                }
                Assert.Contains(dev, back.Message);
                if (!records) continue;
                // Single fails unless exactly one InterfaceInfo row carries this interface name.
                var row = AppFixture.Db(c => c.Set<InterfaceInfo>().AsNoTracking().Single(x => x.InterfaceName == path));
                // The row must hold this run's device id, code 0, and the same Message the call
                // returned.
                Assert.Equal((dev, 0, back.Message), (row.DeviceID, row.Code, row.Message));
                Assert.True(row.updatetime >= before, path);
                if (path == "OutNeedStosk") Assert.Equal("T1", row.TaskID);
            }
        }

        [Fact]
        public void PreTask_Reschedule_and_OutNeedStosk_give_null_when_the_MES_answers_a_code_above_0()
        {
            // Every request gets Code 1 back, so each of the three calls sees a code above 0.
            using var mes = new FakeMes("{\"Code\":1,\"Message\":\"busy\"}");
            // The three URLs are saved as a tuple so that finally can put them back.
            var urls = (MESAPIInvoke.PreTaskURL, MESAPIInvoke.RescheduleURL, MESAPIInvoke.NeedStoskURL);
            MESAPIInvoke.PreTaskURL = MESAPIInvoke.RescheduleURL = MESAPIInvoke.NeedStoskURL = mes.Url;
            try
            {
                Assert.Null(MESAPIInvoke.PreTask(1));
                Assert.Null(MESAPIInvoke.Reschedule(1));
                Assert.Null(MESAPIInvoke.OutNeedStosk("T2", new List<string>(), 1, "M1", "P1", "D2"));
                // Three bodies show that each call did reach the fake before returning null.
                Assert.Equal(3, mes.Bodies.Count);
            }
            finally
            {
                (MESAPIInvoke.PreTaskURL, MESAPIInvoke.RescheduleURL, MESAPIInvoke.NeedStoskURL) = urls;
            }
        }

        [Fact]
        public void An_MES_that_cannot_be_reached_makes_the_calls_throw_and_OutNeedStosk_give_null()
        {
            // Nothing listens on this port, so every connection to it fails.
            string closed = $"http://127.0.0.1:{FakeMes.FreePort()}/";
            var urls = (MESAPIInvoke.lowerMaterURL, MESAPIInvoke.AgvStatusURL, MESAPIInvoke.NeedStoskURL);
            MESAPIInvoke.lowerMaterURL = MESAPIInvoke.AgvStatusURL = MESAPIInvoke.NeedStoskURL = closed;
            try
            {
                // Assert.Throws passes only for the exact type Exception, not for a subclass.
                Assert.Throws<Exception>(() => MESAPIInvoke.EquipUnloading("D3", "WO3"));
                Assert.Throws<Exception>(() => MESAPIInvoke.UploadAgvStatus("AGV3", "1", "1", "0", "0"));
                // Unlike the other two calls, OutNeedStosk returns null here instead of throwing.
                Assert.Null(MESAPIInvoke.OutNeedStosk("T3", new List<string>(), 1, "M1", "P1", "D3"));
            }
            finally
            {
                (MESAPIInvoke.lowerMaterURL, MESAPIInvoke.AgvStatusURL, MESAPIInvoke.NeedStoskURL) = urls;
            }
        }

        [Fact]
        public void BakingFeedingBinding_sends_every_material_given()
        {
            // Builds BC1/M1, BC2/M2 and BC3/M3 as the input list.
            var materials = Enumerable.Range(1, 3).Select(i => new BakingClass { BarCode = "BC" + i, MaterialType = "M" + i }).ToList();

            JObject sent = Sent(MESAPIInvoke.BakingFeedingBinding("OVEN1", materials));

            // The Materials array must hold every item in input order.
            Assert.Equal(new[] { "BC1/M1", "BC2/M2", "BC3/M3" }, sent["Materials"].Select(m => m["BarCode"] + "/" + m["MaterialType"]));
            // A one-item list sends just that item.
            Assert.Equal(new[] { "BC1/M1" }, Sent(MESAPIInvoke.BakingFeedingBinding("OVEN1", materials.Take(1).ToList()))["Materials"].Select(m => m["BarCode"] + "/" + m["MaterialType"]));
        }

        [Fact]
        public void OutStockMaterMove_sends_sum_only_for_an_FBT_shelf()
        {
            // An FBT shelf sends the given sum, 5 here.
            Assert.Equal(5, (int)Sent(MESAPIInvoke.OutStockMaterMove("FBT-01", "M1", 2, 5))["sum"]);
            // A non-FBT shelf sends no sum field, which JObject indexing returns as null.
            Assert.Null(Sent(MESAPIInvoke.OutStockMaterMove("HCJ-01", "M1", 2, 5))["sum"]);
        }
    }
}
