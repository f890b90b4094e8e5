using System.Net;
using System;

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
                var response = (HttpWebResponse)request.GetResponse();
                response.Close();

                return true;
            }
            catch (Exception){
                return false;
            }
        }
    }
}
