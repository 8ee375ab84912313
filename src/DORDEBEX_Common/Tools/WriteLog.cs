/*
 * Appends timestamped lines to daily files under Log/{folder} in the app base directory. Info only
 * fixes the folder and each Write names the file, so one folder can hold files of several names.
 */
using System;
using System.IO;

namespace DORDEBEX_Common.Tools
{
    /// <summary>
    /// 按日志名和日期写文件: Log/{name}/{name}_yyyyMMdd.log
    /// </summary>
    public class WriteLog
    {
        /// <summary>
        /// Static, so writes from all instances are serialized.
        /// </summary>
        private static readonly object _lock = new object();
        private readonly string _folder;

        private WriteLog(string folder)
        {
            _folder = folder;
        }

        public static WriteLog Info(string name)
        {
            return new WriteLog(name);
        }

        public void Write(string message, string name)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Log", _folder);
            lock (_lock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, $"{name}_{DateTime.Now:yyyyMMdd}.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
            }
        }
    }
}
