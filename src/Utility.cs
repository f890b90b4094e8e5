using System.Net;
using System;
using System.Diagnostics;
using System.IO;

namespace DocNet
{
    public class Utility
    {
        /// <summary>
        /// Returns true only when a request to the update host gets a response; any exception,
        /// including an HTTP error status, gives false.
        /// </summary>
        public static bool CheckConn()
        {
            var url = "http://utility.vendor.example";
            try
            {
                WebRequest request = WebRequest.Create(url);
                var response = request.GetResponse();
                response.Close();

                return true;
            }
            catch (Exception){
                return false;
            }
        }

        /// <summary>
        /// Opens a file with the program the desktop associates with it: the shell on Windows,
        /// xdg-open on Unix, where Mono would try to execute the file itself.
        /// </summary>
        public static void OpenFile(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + path + "\"");
            else
                Process.Start(path);
        }

        /// <summary>
        /// Replaces each character that a file name cannot hold, such as a path separator, with an
        /// underscore.
        /// </summary>
        public static string ValidFileName(string name)
        {
            return string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
        }
    }
}
