using System;
using System.IO;

namespace DocNet
{
    public class Logs
    {
        /// <summary>
        /// Appends one line with date and time, type and message to DocNet.log in the working
        /// directory, beside the marker files.
        /// </summary>
        public static void WriteLog(string type, string message)
        {
            File.AppendAllText("DocNet.log", $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{type}] {message}{Environment.NewLine}");
        }
    }
}
