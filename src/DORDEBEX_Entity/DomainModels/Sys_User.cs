/*
 * UserContext matches Token against the request's Bearer value and takes the first matching user.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 用户,UserPwd为SHA-256十六进制摘要
    /// </summary>
    public class Sys_User
    {
        [Key]
        public int User_Id { get; set; }
        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public string Token { get; set; }
    }
}
