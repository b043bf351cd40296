using System;
using System.IO;

namespace Platform
{
    /// <summary>
    /// Appends lines, with date and time, to the log file named in SystemDef. It never throws.
    /// </summary>
    public class MyLog
    {
        private static readonly MyLog _instance = new MyLog();
        private readonly Object m_Lock = new Object();

        private MyLog()
        {

        }

        public static MyLog Instance
        {
            get
            {
                return _instance;
            }
        }

        public void WriteExLog(String message)
        {
            try
            {
                lock (m_Lock)
                {
                    File.AppendAllText(SystemDef.LOG_FILE_PATH, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written is dropped: logging must not break the caller.
            }
        }
    }
}
