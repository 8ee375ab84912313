/*
 * Declares the tracking-log service contract, with two overloads that write a log entry and return
 * a WebResponseContent.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using Newtonsoft.Json.Linq;
using DORDEBEX_Core.Utilities;

namespace RaldaDex.IServices
{
	public interface Idt_trackloginfoService : IService<dt_trackloginfo>
	{
        /// <summary>
        /// Logs a change described by a SaveModel, using the given name, code and description;
        /// content is passed in and a WebResponseContent is returned.
        /// </summary>
        WebResponseContent AddTrackLog(SaveModel saveModel, WebResponseContent content, string logName, string logCode, string description);
        /// <summary>
        /// The generic overload takes any entity in place of a SaveModel.
        /// </summary>
        WebResponseContent AddTrackLog<TEntity>(TEntity entity, WebResponseContent content, string logName, string logCode, string description);

    }
}
