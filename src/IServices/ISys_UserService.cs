/*
 * Declares the user service contract for login, token replacement, password change and
 * current-user lookup; every operation is asynchronous and returns a WebResponseContent.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using DORDEBEX_Core.Utilities;
using Microsoft.AspNetCore.Http;

namespace RaldaDex.IServices
{
	public interface ISys_UserService : IService<Sys_User>
	{
        /// <summary>
        /// app登录验证
        /// </summary>
        /// <param name="verificationCode">是否校验验证码</param>
        Task<WebResponseContent> Login(LoginInfo loginInfo, bool verificationCode = true);
        /// <summary>
        /// Takes no arguments, so the token to replace comes from the current request context
        /// rather than from the caller.
        /// </summary>
        Task<WebResponseContent> ReplaceToken();
        /// <summary>
        /// The caller supplies both the old and the new password.
        /// </summary>
        Task<WebResponseContent> ModifyPwd(string oldPwd, string newPwd);
        /// <summary>
        /// Takes no parameters; the user is the one behind the current call.
        /// </summary>
        Task<WebResponseContent> GetCurrentUserInfo();
    }
}
