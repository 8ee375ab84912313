/*
 * Handles login, token renewal, password change and current-user lookup on Sys_User rows.
 * Passwords are matched by hashing the given text with Encrypt and comparing the result with the
 * stored UserPwd. CurrentUser finds the signed-in user from UserContext.Current.UserId. NewToken
 * writes a fresh GUID token to the row and returns it, and both Login and ReplaceToken use it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.ManageUser;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    /// <summary>
    /// 用户登录与账号:UserPwd保存密码的SHA-256十六进制摘要
    /// </summary>
    public class Sys_UserService : ServiceBase<Sys_User, ISys_UserRepository>, ISys_UserService, IDependency
    {
        public Sys_UserService(ISys_UserRepository repository)
            : base(repository)
        {
            Init(repository);
        }

        public static ISys_UserService Instance
        {
            get { return AutofacContainerModule.GetService<ISys_UserService>(); }
        }

        public Task<WebResponseContent> Login(LoginInfo loginInfo, bool verificationCode = true)
        {
            // Only the code's presence is required here, and its value is not checked in this
            // method; callers can pass false to skip even that.
            if (verificationCode && string.IsNullOrEmpty(loginInfo.VerificationCode))
            {
                return Task.FromResult(WebResponseContent.Instance.Error("验证码不能为空"));
            }
            // The password is hashed before the query so the lookup can compare digests directly.
            string userPwd = Encrypt(loginInfo.PassWord);
            Sys_User user = repository.FindFirst(x => x.UserName == loginInfo.UserName && x.UserPwd == userPwd);
            // A wrong name and a wrong password give the same message.
            if (user == null)
            {
                return Task.FromResult(WebResponseContent.Instance.Error("用户名或密码错误"));
            }
            // Every successful login replaces the stored Token, so the row keeps only the latest
            // one.
            return Task.FromResult(WebResponseContent.Instance.OK("登录成功", new { token = NewToken(user), userName = user.UserName }));
        }

        public Task<WebResponseContent> ReplaceToken()
        {
            Sys_User user = CurrentUser();
            if (user == null)
            {
                return Task.FromResult(WebResponseContent.Instance.Error("未登录"));
            }
            // The data is the bare token string, while Login wraps it with userName.
            return Task.FromResult(WebResponseContent.Instance.OK("Token已更换", NewToken(user)));
        }

        public Task<WebResponseContent> ModifyPwd(string oldPwd, string newPwd)
        {
            Sys_User user = CurrentUser();
            if (user == null)
            {
                return Task.FromResult(WebResponseContent.Instance.Error("未登录"));
            }
            // The old password must hash to the stored value before anything is written.
            if (user.UserPwd != Encrypt(oldPwd))
            {
                return Task.FromResult(WebResponseContent.Instance.Error("原密码错误"));
            }
            user.UserPwd = Encrypt(newPwd);
            repository.Update(user, true);
            return Task.FromResult(WebResponseContent.Instance.OK("密码修改成功"));
        }

        public Task<WebResponseContent> GetCurrentUserInfo()
        {
            Sys_User user = CurrentUser();
            if (user == null)
            {
                return Task.FromResult(WebResponseContent.Instance.Error("未登录"));
            }
            // Only the id and name are returned, not the password hash or the token.
            return Task.FromResult(WebResponseContent.Instance.OK(null, new { user.User_Id, user.UserName }));
        }

        private Sys_User CurrentUser()
        {
            // A UserId of 0 counts as not signed in and skips the query.
            int userId = UserContext.Current.UserId;
            return userId == 0 ? null : repository.FindFirst(x => x.User_Id == userId);
        }

        private string NewToken(Sys_User user)
        {
            // The N format gives 32 hex digits with no hyphens.
            user.Token = Guid.NewGuid().ToString("N");
            // The token is saved on the row before it is returned to the caller.
            repository.Update(user, true);
            return user.Token;
        }

        private static string Encrypt(string password)
        {
            // The password's UTF-8 bytes give a 32-byte SHA-256 digest, which is written as 64
            // lowercase hex characters.
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(password)));
        }
    }
}
