/*
 * Login form fields; it has no [Key], so VOLContext does not map it.
 */
namespace DORDEBEX_Entity.DomainModels
{
    public class LoginInfo
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string VerificationCode { get; set; }
    }
}
