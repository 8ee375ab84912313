/*
 * Result envelope for services. Instance gives a fresh object on each read, and OK or Error fill
 * it and return that same object, so Instance.OK(msg, data) works as one expression.
 */
namespace DORDEBEX_Core.Utilities
{
    public class WebResponseContent
    {
        public bool Status { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }

        public static WebResponseContent Instance
        {
            get { return new WebResponseContent(); }
        }

        public WebResponseContent OK(string message = null, object data = null)
        {
            Status = true;
            Message = message;
            Data = data;
            return this;
        }

        public WebResponseContent Error(string message = null)
        {
            // Error leaves Data as it was.
            Status = false;
            Message = message;
            return this;
        }
    }
}
