/*
 * Each read of Current builds a new instance and runs a fresh Sys_User lookup, so keep the result
 * if it is needed twice. A missing user shows as UserId 0 and a null UserName.
 */
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using Microsoft.AspNetCore.Http;
using RaldaDex.Repositories;

namespace DORDEBEX_Core.ManageUser
{
    /// <summary>
    /// 当前请求的用户:请求头 Authorization: Bearer {Token} 对应的Sys_User,无则为空
    /// </summary>
    public class UserContext
    {
        private readonly Sys_User _user;

        private UserContext(Sys_User user)
        {
            _user = user;
        }

        public static UserContext Current
        {
            get
            {
                string authorization = AutofacContainerModule.GetService<IHttpContextAccessor>()?.HttpContext?.Request.Headers.Authorization.ToString();
                // The prefix check is case-sensitive and needs exactly one space: "Bearer abc"
                // gives abc, while "bearer abc" gives no token and no lookup.
                string token = authorization != null && authorization.StartsWith("Bearer ") ? authorization.Substring(7).Trim() : null;
                return new UserContext(string.IsNullOrEmpty(token) ? null : Sys_UserRepository.Instance.FindFirst(x => x.Token == token));
            }
        }

        public int UserId
        {
            get { return _user?.User_Id ?? 0; }
        }

        public string UserName
        {
            get { return _user?.UserName; }
        }
    }
}
