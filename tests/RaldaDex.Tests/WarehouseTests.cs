/*
 * Drives the warehouse services through their routes and, for some, by direct calls from a DI
 * scope, on rows each test adds under unique codes. Add writes an entity through AppFixture.Db and
 * returns it, Row reads one back untracked, Location makes a shelf in a given state, and AgvTask
 * makes a transport task. DelTasks points the static MESAPIInvoke.RescheduleURL at a local FakeMes
 * for one delete call and restores it afterwards. That lets a test fix the MES answer and read the
 * requests that were sent. Tests then check stored rows, log files and the route answers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using Xunit;

namespace RaldaDex.Tests
{
    /// <summary>
    /// Routes, locations, AGV tasks, stock, handheld grouping, tracking log and dispatch lists, on data made here.
    /// </summary>
    [Collection("app")]
    public class WarehouseTests
    {
        private readonly AppFixture _app;

        public WarehouseTests(AppFixture app) => _app = app;

        /// <summary>
        /// The prefix is followed by eight hex characters of a new Guid, e.g. "U-" and eight
        /// characters.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The object passed in is returned, so callers read keys such as id or agv_id from it
        /// after the row is written.
        /// </summary>
        private static T Add<T>(T entity) where T : class => AppFixture.Db(c => c.Add(entity).Entity);

        /// <summary>
        /// The query runs with AsNoTracking, so each read returns the values as stored.
        /// </summary>
        private static T Row<T>(Func<IQueryable<T>, T> find) where T : class => AppFixture.Db(c => find(c.Set<T>().AsNoTracking()));

        private static base_ware_location Location(string state = "Free") =>
            Add(new base_ware_location { upper_code = Unique("U-"), down_code = Unique("D-"), location_state = state });

        [Fact]
        public async Task A_route_is_added_with_the_calling_user_as_creator()
        {
            string name = UserTests.AddUser("pw");
            string token = await UserTests.Token(_app, name, "pw");
            string began = Unique("R-");

            // The body names no creator and no time. The token lets the service take the creator
            // from the calling user.
            JToken result = await _app.Post("/api/base_routing_table/Add", new { MainData = new { route_began = began, route_end = "E1", route_area = "A1" } }, token);

            Assert.True((bool)result["Status"]);
            var route = Row<base_routing_table>(q => q.Single(x => x.route_began == began));
            Assert.Equal(("E1", "A1", name), (route.route_end, route.route_area, route.route_creator));
            // The creation time must lie within the last minute of the local clock.
            Assert.True(route.route_createtime > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public async Task A_location_is_changed_by_hand_with_a_log_line_and_an_unknown_id_is_refused()
        {
            var location = Location();
            // The log file sits under the Log folder of the base directory and is named after that
            // folder plus today's date as yyyyMMdd.
            string log = Path.Combine(AppContext.BaseDirectory, "Log", "人工更改货位状态", $"人工更改货位状态_{DateTime.Now:yyyyMMdd}.log");
            // The property names, types and order match the projection of the row below. Anonymous
            // objects are equal only when all three match and every value is equal.
            var page = new { id = location.id, upper_code = Unique("U-"), down_code = "D9", area = "A9", equipment_type = "E9", name = "N9", logic_layer = 3, logic_col = 4, logic_row = 5, location_state = "Busy", status = 1 };

            JToken result = await _app.Post("/api/base_ware_location/Update", new { MainData = page });

            Assert.True((bool)result["Status"]);
            var row = Row<base_ware_location>(q => q.Single(x => x.id == location.id));
            Assert.Equal(page, new { row.id, row.upper_code, row.down_code, row.area, row.equipment_type, row.name, row.logic_layer, row.logic_col, row.logic_row, row.location_state, row.status });
            // The manual change must write a line holding the new upper code.
            Assert.Contains(page.upper_code, File.ReadAllText(log));

            // The same page with id Guid.Empty matches no location. The refusal must name that id
            // in its message.
            var unknownPage = JObject.FromObject(page);
            unknownPage["id"] = Guid.Empty;
            JToken unknown = await _app.Post("/api/base_ware_location/Update", new { MainData = unknownPage });
            Assert.False((bool)unknown["Status"]);
            Assert.Contains(Guid.Empty.ToString(), (string)unknown["Message"]);
        }

        private static dt_agvtask AgvTask(string from, string to, string barcode = null) =>
            Add(new dt_agvtask { agv_fromaddress = from, agv_toaddress = to, agv_tasknum = Unique("T"), agv_materbarcode = barcode ?? Unique("BC") });

        /// <summary>Deletes the tasks through the route while a test's own MES answers Reschedule with mesCode.</summary>
        private async Task<(JToken Result, List<string> MesBodies)> DelTasks(dt_agvtask[] tasks, int mesCode)
        {
            // FakeMes is given a reply whose Code is mesCode. Its Bodies are read afterwards as
            // the requests it received.
            using var mes = new FakeMes($"{{\"Code\":{mesCode},\"Message\":\"mes\"}}");
            string url = MESAPIInvoke.RescheduleURL;
            // RescheduleURL is static, so it is swapped only for this call and restored in
            // finally, even when the post throws.
            MESAPIInvoke.RescheduleURL = mes.Url;
            try
            {
                // Del is posted the array of agv_id keys.
                return (await _app.Post("/api/dt_agvtask/Del", tasks.Select(t => t.agv_id)), mes.Bodies);
            }
            finally
            {
                MESAPIInvoke.RescheduleURL = url;
            }
        }

        [Fact]
        public async Task AGV_tasks_are_archived_and_deleted_and_HCJ_to_JJK_tasks_release_their_MES_booking_first()
        {
            // A1→B1 needs no MES release. The other two run from HCJ to JJK, one to "JJK-ZJ1" and
            // one to "JJK2".
            var tasks = new[] { AgvTask("A1", "B1"), AgvTask("HCJ1", "JJK-ZJ1"), AgvTask("HCJ2", "JJK2") };

            var (result, mesBodies) = await DelTasks(tasks, 0);

            Assert.True((bool)result["Status"]);
            // Exactly two releases reach the MES, in task order, with InType 1 and then 2. The A1
            // task sends none.
            Assert.Equal(new[] { 1, 2 }, mesBodies.Select(b => (int)JObject.Parse(b)["InType"]));
            foreach (var task in tasks)
            {
                Assert.Null(Row<dt_agvtask>(q => q.FirstOrDefault(x => x.agv_id == task.agv_id)));
                // Each task leaves dt_agvtask and appears exactly once in dt_agvtask_hty. Its
                // number and target are kept, its operate type and state become ManualDeletion,
                // and its completor becomes AGV.
                var history = Row<dt_agvtask_hty>(q => q.Single(x => x.agv_id == task.agv_id));
                Assert.Equal((task.agv_tasknum, task.agv_toaddress, "ManualDeletion", "ManualDeletion", "AGV"),
                    (history.agv_tasknum, history.agv_toaddress, history.agv_operatetype, history.agv_taskstate, history.agv_compeletor));
            }
        }

        [Fact]
        public async Task When_the_MES_refuses_the_release_no_task_is_deleted_or_archived()
        {
            var tasks = new[] { AgvTask("A1", "B1"), AgvTask("HCJ1", "JJK1") };

            // The MES answers Code 1, so the delete is refused.
            Assert.False((bool)(await DelTasks(tasks, 1)).Result["Status"]);

            // Even A1→B1, which needs no MES, stays and gets no history row, so the delete is all
            // or nothing.
            foreach (var task in tasks)
            {
                Assert.NotNull(Row<dt_agvtask>(q => q.FirstOrDefault(x => x.agv_id == task.agv_id)));
                Assert.Null(Row<dt_agvtask_hty>(q => q.FirstOrDefault(x => x.agv_id == task.agv_id)));
            }
        }

        [Fact]
        public async Task A_stock_row_is_deleted_unless_a_task_holds_its_bar_code_and_an_unknown_one_is_refused()
        {
            var location = Location();
            // stock sits at a location, while loose has none.
            var stock = Add(new bill_group_stock { location_id = location.id, BarCode = Unique("BC") });
            var loose = Add(new bill_group_stock { BarCode = Unique("BC") });
            // This task targets the location's down code and carries the stock's bar code. The X3
            // task carries the same bar code but goes elsewhere.
            var task = AgvTask("X1", location.down_code, stock.BarCode);
            AgvTask("X2", "Y2", loose.BarCode);
            AgvTask("X3", "Y3", stock.BarCode);
            Task<JToken> DelStock(Guid id) => _app.Post("/api/VV_StockLocation/DelStock", new DeleteStockRequest { stock_id = id });

            JToken held = await DelStock(stock.stock_id);
            Assert.False((bool)held["Status"]);
            // The refusal names the blocking task.
            Assert.Contains(task.agv_tasknum, (string)held["Message"]);
            // loose is refused as well; it has no location, and the X2 task holds its bar code.
            Assert.False((bool)(await DelStock(loose.stock_id))["Status"]);
            Assert.False((bool)(await DelStock(Guid.NewGuid()))["Status"]);

            // Once the task bound for the location is removed, the delete passes, even though the
            // X3→Y3 task still carries the same bar code.
            AppFixture.Db(c => c.Remove(task));
            Assert.True((bool)(await DelStock(stock.stock_id))["Status"]);
            Assert.Null(Row<bill_group_stock>(q => q.FirstOrDefault(x => x.stock_id == stock.stock_id)));
        }

        [Fact]
        public async Task Grouping_makes_a_Free_shelf_PreGroup_and_refuses_a_busy_a_taken_or_an_unknown_shelf()
        {
            var shelf = Location();
            // The shelf is named by its upper code as CacheNumber.
            var request = new PDAGroupRequest { CacheNumber = shelf.upper_code, WorkNumber = "M1", BarCode = "BC1", Type = "T", UM = "U", MM = "M" };

            JToken grouped = await _app.Post("/api/bill_pda_groupdisk/GroupStock", request);

            // This route reports through Code, where 0 means success, not through Status.
            Assert.Equal(0, (int)grouped["Code"]);
            Assert.Equal("PreGroup", Row<base_ware_location>(q => q.Single(x => x.id == shelf.id)).location_state);
            var row = Row<bill_pda_groupdisk>(q => q.Single(x => x.Devid == shelf.upper_code));
            // The row is found by Devid, the shelf's upper code. WorkNumber lands in MaterialType
            // and Type, UM and MM in Remark1 to Remark3, with ishandle 1 and creator "WCS".
            Assert.Equal(("M1", "BC1", 1, "WCS", "T", "U", "M"), (row.MaterialType, row.BarCode, row.ishandle, row.group_creator, row.Remark1, row.Remark2, row.Remark3));

            // The same shelf, now PreGroup, a Busy shelf and an unknown code must each give Code 1
            // with a message.
            foreach (string cacheNumber in new[] { shelf.upper_code, Location("Busy").upper_code, Unique("NONE-") })
            {
                JToken refused = await _app.Post("/api/bill_pda_groupdisk/GroupStock", new PDAGroupRequest { CacheNumber = cacheNumber });
                Assert.Equal(1, (int)refused["Code"]);
                Assert.False(string.IsNullOrEmpty((string)refused["Message"]));
            }
        }

        [Fact]
        public void AddTrackLog_records_success_and_failure_and_nothing_without_a_model_or_content()
        {
            using var scope = _app.App.Services.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<Idt_trackloginfoService>();
            string name = Unique("log-");

            // Of these four calls, only the first two write rows: a null model or a null response
            // writes nothing.
            service.AddTrackLog(new SaveModel { MainData = new() { ["k"] = "v" } }, WebResponseContent.Instance.OK(), name, "01", "saved");
            service.AddTrackLog(new { Id = 7 }, WebResponseContent.Instance.Error("broken"), name, "02", "failed");
            service.AddTrackLog((SaveModel)null, WebResponseContent.Instance.OK(), name, "03", "none");
            service.AddTrackLog(new { Id = 8 }, null, name, "04", "none");

            // Sorting by tracklog_code puts "01" before "402".
            var rows = AppFixture.Db(c => c.Set<dt_trackloginfo>().Where(x => x.tracklog_name == name).OrderBy(x => x.tracklog_code).ToList());
            // For a SaveModel, only its MainData is stored as JSON, while any other object is
            // stored whole. On failure, the given code "02" becomes "402" and the error text
            // becomes the message.
            Assert.Equal(new[] { ("成功", "01", "", "{\"k\":\"v\"}"), ("失败", "402", "broken", "{\"Id\":7}") },
                rows.Select(r => (r.tracklog_type, r.tracklog_code, r.tracklog_message, r.tracklog_content)));
        }

        [Fact]
        public void Dispatch_job_lists_keep_only_jobs_with_a_PLC_of_their_name_or_all_as_not_connected()
        {
            string withPlc = Unique("JOB-"), withoutPlc = Unique("JOB-");
            // Only the first job has a dt_plcinfohead of the same name, plus a cycle count and a
            // Cron.
            Add(new dt_dispatchmanagement { JobName = withPlc, CycleRuntiems = 3, Cron = "0 * * * * ?" });
            Add(new dt_dispatchmanagement { JobName = withoutPlc });
            Add(new dt_plcinfohead { plcinfo_name = withPlc });
            using var scope = _app.App.Services.CreateScope();
            var repository = scope.ServiceProvider.GetRequiredService<IVV_DispatchRepository>();

            // FindToJobOptions keeps just the job with a PLC of its name, carrying CycleRuntiems
            // over as CycleRunTimes.
            var connected = repository.FindToJobOptions(x => x.JobName == withPlc || x.JobName == withoutPlc);
            // FindJobOptions keeps both jobs, and each one gets the same fixed PLCConnectState
            // text.
            var all = repository.FindJobOptions(x => x.JobName == withPlc || x.JobName == withoutPlc);

            Assert.Equal((withPlc, 3, "0 * * * * ?"), (connected.Single().JobName, connected.Single().CycleRunTimes, connected.Single().Cron));
            Assert.Equal(new[] { withPlc, withoutPlc }.OrderBy(n => n), all.Select(j => j.JobName).OrderBy(n => n));
            Assert.All(all, j => Assert.Equal("未连接PLC", j.PLCConnectState));
        }
    }
}
