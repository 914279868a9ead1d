#region USING

using System;
using System.Net;
using System.Text;

#endregion

namespace memdb
{
    /// <summary>
    /// Asks the address service for the current server address.
    /// </summary>
    public static class updateip
    {
        // INI key holding the address service's URL.
        private const string URLKey = "updateip";

        /// <summary>
        /// The reply of an HTTP GET to the URL in the INI key "updateip": a server address or an
        /// error text starting with "err". "" when no URL is set or the request fails.
        /// </summary>
        public static string GetInfo()
        {
            string _Url;
            if (!main.INIFile.TryGetValue(URLKey, out _Url) || String.IsNullOrEmpty(_Url)) return "";
            try
            {
                using (WebClient _Client = new WebClient())
                {
                    _Client.Encoding = Encoding.UTF8;
                    return _Client.DownloadString(_Url).Trim();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
