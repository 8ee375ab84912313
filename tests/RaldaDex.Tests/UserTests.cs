/*
 * Tests login, token handling, password change and dictionary reads by posting to the Sys_User and
 * Sys_Dictionary routes, on users and dictionaries each test creates under unique names. Users are
 * written straight to the database with the password stored as a hex SHA-256 digest, while Login
 * is sent the plain password. Login's answer carries a token, which later calls pass to _app.Post
 * as a third argument. AddUser and Token are public and static so that WarehouseTests can use them
 * too.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using DORDEBEX_Entity.DomainModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDex.Tests
{
    /// <summary>
    /// Sys_UserService and Sys_DictionaryService through the route, on users and dictionaries made here.
    /// </summary>
    [Collection("app")]
    public class UserTests
    {
        private readonly AppFixture _app;

        public UserTests(AppFixture app) => _app = app;

        /// <summary>Adds a user as README's SQL does; returns its name.</summary>
        public static string AddUser(string password)
        {
            // Ten hex characters of a new Guid keep user names apart across tests that share one
            // database.
            string name = "user-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The stored password is the lowercase hex SHA-256 of the password's UTF-8 bytes,
            // always 64 characters long.
            string digest = Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(password)));
            AppFixture.Db(c => c.Add(new Sys_User { UserName = name, UserPwd = digest }));
            return name;
        }

        /// <summary>
        /// "1234" stands for any non-empty verification code. query lets a test append a query
        /// string such as ?verificationCode=false.
        /// </summary>
        private Task<JToken> Login(string name, string password, string code = "1234", string query = "") =>
            _app.Post("/api/Sys_User/Login" + query, new LoginInfo { UserName = name, PassWord = password, VerificationCode = code });

        public static async Task<string> Token(AppFixture app, string name, string password) =>
            (string)(await app.Post("/api/Sys_User/Login", new LoginInfo { UserName = name, PassWord = password, VerificationCode = "1" }))["Data"]["token"];

        [Fact]
        public async Task Login_gives_a_token_that_names_the_caller()
        {
            string name = AddUser("secret");

            JToken login = await Login(name, "secret");
            // No body is sent; GetCurrentUserInfo must find the user from the token alone.
            JToken info = await _app.Post("/api/Sys_User/GetCurrentUserInfo", null, (string)login["Data"]["token"]);

            // The login answer spells the field userName, while the user info spells it UserName.
            Assert.Equal(name, (string)login["Data"]["userName"]);
            Assert.Equal(name, (string)info["Data"]["UserName"]);
        }

        [Fact]
        public async Task Login_is_refused_for_a_wrong_password_or_an_empty_verification_code_when_one_is_asked()
        {
            string name = AddUser("secret");

            Assert.False((bool)(await Login(name, "wrong"))["Status"]);
            // An empty code is refused while a code is asked for, and ?verificationCode=false lets
            // the same empty code through.
            Assert.False((bool)(await Login(name, "secret", ""))["Status"]);
            Assert.True((bool)(await Login(name, "secret", "", "?verificationCode=false"))["Status"]);
        }

        [Fact]
        public async Task ReplaceToken_gives_a_new_token_and_the_old_one_no_longer_works_nor_does_no_token()
        {
            string old = await Token(_app, AddUser("secret"), "secret");

            // ReplaceToken's Data is the new token string itself, not an object holding it.
            string replaced = (string)(await _app.Post("/api/Sys_User/ReplaceToken", null, old))["Data"];

            Assert.True((bool)(await _app.Post("/api/Sys_User/GetCurrentUserInfo", null, replaced))["Status"]);
            // Once replaced, the old token stops working. Calls that carry no token at all are
            // refused on both routes.
            Assert.False((bool)(await _app.Post("/api/Sys_User/GetCurrentUserInfo", null, old))["Status"]);
            Assert.False((bool)(await _app.Post("/api/Sys_User/GetCurrentUserInfo"))["Status"]);
            Assert.False((bool)(await _app.Post("/api/Sys_User/ReplaceToken"))["Status"]);
        }

        [Fact]
        public async Task ModifyPwd_needs_the_old_password_and_then_the_new_one_logs_in()
        {
            string name = AddUser("secret");
            string token = await Token(_app, name, "secret");

            // Both passwords travel in the query string. The wrong old password must be refused
            // without changing anything, as the next line still logs the change in with "secret".
            Assert.False((bool)(await _app.Post("/api/Sys_User/ModifyPwd?oldPwd=wrong&newPwd=next", null, token))["Status"]);
            Assert.True((bool)(await _app.Post("/api/Sys_User/ModifyPwd?oldPwd=secret&newPwd=next", null, token))["Status"]);

            // After the change, only the new password logs in.
            Assert.False((bool)(await Login(name, "secret"))["Status"]);
            Assert.True((bool)(await Login(name, "next"))["Status"]);
        }

        [Fact]
        public async Task Dictionaries_are_read_by_number_values_search_and_key()
        {
            string dicNo = "dic-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var dictionary = new Sys_Dictionary { DicNo = dicNo };
            // The dictionary is saved on its own first, because the list rows below take their
            // Dic_ID from it.
            AppFixture.Db(c => c.Add(dictionary));
            AppFixture.Db(c =>
            {
                // The values v1, v2 and v3 get OrderNo 1, 3 and 2, so the sorting checks below can
                // tell OrderNo order from insertion order.
                c.AddRange(new[] { ("v1", "Alpha", 1), ("v2", "Beta", 3), ("v3", "Alpine", 2) }
                    .Select(e => new Sys_DictionaryList { Dic_ID = dictionary.Dic_ID, DicValue = e.Item1, DicName = e.Item2, OrderNo = e.Item3 }));
                return 0;
            });
            static string[] Keys(JToken data) => data.Select(x => (string)x["key"]).ToArray();

            Assert.Contains(dicNo, (await _app.Post("/api/Sys_Dictionary/GetBuilderDictionary")).Values<string>());
            JToken vue = await _app.Post("/api/Sys_Dictionary/GetVueDictionary", new[] { dicNo, "no-such-dic" });
            // The unknown dicNo is skipped, leaving a single entry.
            Assert.Equal(dicNo, (string)vue.Single()["dicNo"]);
            // Values come by OrderNo descending: Beta (3), Alpine (2), Alpha (1), which gives v2,
            // v3, v1.
            Assert.Equal(new[] { "v2", "v3", "v1" }, Keys(vue.Single()["data"]));
            // The body maps each dicNo to the keys wanted. Only v1 and v2 come back, still sorted
            // by OrderNo, so v2 comes before v1.
            JToken table = await _app.Post("/api/Sys_Dictionary/GetTableDictionary", new JObject { [dicNo] = new JArray("v1", "v2") });
            Assert.Equal(new[] { "v2", "v1" }, Keys(table.Single()["data"]));
            // Searching by "Alp" matches Alpha and Alpine but not Beta, again ordered by OrderNo:
            // v3, then v1.
            Assert.Equal(new[] { "v3", "v1" }, Keys(await _app.Post($"/api/Sys_Dictionary/GetSearchDictionary?dicNo={dicNo}&value=Alp")));
            // The key v3 is looked up and its name comes back as value.
            Assert.Equal("Alpine", (string)(await _app.Post($"/api/Sys_Dictionary/GetRemoteDefaultKeyValue?dicNo={dicNo}&key=v3"))["value"]);
            // An unknown dictionary gives an empty list when searched and JSON null when a key is
            // looked up.
            Assert.Empty(await _app.Post("/api/Sys_Dictionary/GetSearchDictionary?dicNo=no-such-dic&value=A"));
            Assert.Equal(JTokenType.Null, (await _app.Post("/api/Sys_Dictionary/GetRemoteDefaultKeyValue?dicNo=no-such-dic&key=v3")).Type);
        }
    }
}
