/*
 * Exercises the generic table routes end to end by posting JSON to /api/{table}/{method} through
 * the shared AppFixture and checking the answers against rows read through AppFixture.Db. The main
 * test walks one bill_group_stock row through Add, GetPageData, Update and Del in that order, and
 * every later step depends on the key that Add returned. Other tests check that Update refuses an
 * unknown key, that Sys_DictionaryList pages are sorted as named, that each listed service pages
 * its table, and that unknown routes give 404. The class belongs to the xUnit collection "app", so
 * it never runs in parallel with the other classes in that collection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DORDEBEX_Entity.DomainModels;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDex.Tests
{
    /// <summary>
    /// GetPageData, Add, Update and Del of ServiceBase, through POST /api/{table}/{method}.
    /// </summary>
    [Collection("app")]
    public class TableTests
    {
        private readonly AppFixture _app;

        public TableTests(AppFixture app) => _app = app;

        [Fact]
        public async Task Add_GetPageData_Update_and_Del_work_on_the_rows_of_a_table()
        {
            // One fresh Guid serves as the location_id and as part of the bar code, so this row
            // can be told apart from others in a database the tests share.
            Guid location = Guid.NewGuid();
            JToken added = await _app.Post("/api/bill_group_stock/Add", new { MainData = new { BarCode = "B-" + location, location_id = location } });
            Assert.True((bool)added["Status"]);
            // The request sends no stock_id, so the key of the new row is taken from the Data of
            // Add's answer.
            Guid id = (Guid)added["Data"]["stock_id"];

            JToken page = await _app.Post("/api/bill_group_stock/GetPageData", new { Page = 1, Rows = 1000 });
            // total must be the count of the whole table, not of the page. With Rows = 1000, the
            // new row is found on page 1 only while the table holds at most 1000 rows.
            Assert.Equal(AppFixture.Db(c => c.Set<bill_group_stock>().Count()), (int)page["total"]);
            Assert.Contains(page["rows"], r => (Guid)r["stock_id"] == id && (string)r["BarCode"] == "B-" + location);
            // Rows = 1 must cap the page at exactly one row, which the row added above guarantees
            // exists.
            Assert.Single((await _app.Post("/api/bill_group_stock/GetPageData", new { Page = 1, Rows = 1 }))["rows"]);

            // Update sends only stock_id and BarCode. The check below expects location_id to keep
            // its old value, so fields absent from MainData stay as stored.
            await _app.Post("/api/bill_group_stock/Update", new { MainData = new { stock_id = id, BarCode = "changed" } });
            var row = AppFixture.Db(c => c.Set<bill_group_stock>().AsNoTracking().Single(x => x.stock_id == id));
            Assert.Equal(("changed", location), (row.BarCode, row.location_id));

            // Unlike Add and Update, Del takes a bare JSON array of keys rather than a MainData
            // object.
            JToken deleted = await _app.Post("/api/bill_group_stock/Del", new[] { id });
            Assert.True((bool)deleted["Status"]);
            Assert.False(AppFixture.Db(c => c.Set<bill_group_stock>().Any(x => x.stock_id == id)));
        }

        [Fact]
        public async Task Update_of_an_unknown_key_is_refused()
        {
            // A new Guid matches no row, so Update must answer Status false rather than insert
            // one.
            JToken result = await _app.Post("/api/bill_group_stock/Update", new { MainData = new { stock_id = Guid.NewGuid(), BarCode = "x" } });
            Assert.False((bool)result["Status"]);
        }

        [Fact]
        public async Task Sys_DictionaryList_pages_come_OrderNo_descending_then_DicList_ID_ascending()
        {
            // The duplicate 3 forces the tie-break. The stored OrderNo values are 100003, 100003,
            // 100002 and 100001, and the two 100003 rows must come by ascending DicList_ID. Page 1
            // holds exactly these four only if no other row has a higher OrderNo.
            int[] orderNos = { 1, 3, 3, 2 };
            var rows = orderNos.Select(o => new Sys_DictionaryList { OrderNo = 100000 + o, DicName = "order test" }).ToArray();
            AppFixture.Db(c => { c.AddRange(rows); return 0; });
            try
            {
                JToken page = await _app.Post("/api/Sys_DictionaryList/GetPageData", new { Page = 1, Rows = 4 });

                // The expected order reads DicList_ID from these same objects, so it depends on
                // the ids being filled in once the rows are saved.
                var expected = rows.OrderByDescending(r => r.OrderNo).ThenBy(r => r.DicList_ID).Select(r => r.DicList_ID);
                Assert.Equal(expected, page["rows"].Select(r => (int)r["DicList_ID"]));
            }
            finally
            {
                // The rows are removed even when an assertion fails, so later tests that page this
                // table don't see them.
                AppFixture.Db(c => { c.RemoveRange(rows); return 0; });
            }
        }

        [Theory]
        [InlineData("InterfaceInfo"), InlineData("JROutBind"), InlineData("VV_Dispatch"), InlineData("VV_StockLocation")]
        [InlineData("base_routing_table"), InlineData("base_ware_location"), InlineData("bill_group_stock"), InlineData("bill_pda_groupdisk")]
        [InlineData("dt_agvtask"), InlineData("dt_agvtask_hty"), InlineData("dt_dispatchmanagement"), InlineData("dt_equipmentinfo")]
        [InlineData("dt_plcinfodetail"), InlineData("dt_plcinfohead"), InlineData("dt_stationmanager"), InlineData("dt_task_number")]
        [InlineData("dt_trackloginfo"), InlineData("equipment"), InlineData("Sys_DictionaryList"), InlineData("Sys_Log")]
        [InlineData("Sys_User"), InlineData("Sys_Dictionary")]
        public async Task Every_service_pages_its_table(string table)
        {
            JToken page = await _app.Post($"/api/{table}/GetPageData", new { Page = 1, Rows = 5 });
            // Only the paging shape is checked for each table: total can never be below the number
            // of rows on the page.
            Assert.True((int)page["total"] >= page["rows"].Count());
        }

        [Fact]
        public async Task An_unknown_method_or_table_answers_404()
        {
            // Status yields just the HTTP status code. Both an unknown method on a known table and
            // an unknown table must give 404 rather than an answer with Status false.
            Assert.Equal(404, await _app.Status("/api/bill_group_stock/NoSuchMethod"));
            Assert.Equal(404, await _app.Status("/api/no_such_table/GetPageData"));
        }
    }
}
