using System;
using System.Net;

namespace rental
{
    /// <summary>
    /// Sends a text message through the gateway link of the setting sms_link, a format string
    /// filled like the signature link of WebSignature: {0} id and {1} password ("1"), {2} the
    /// mobile number, {3} the kind of message, {4} the text; {5} is the invoice the message is
    /// about.
    /// </summary>
    public static class SMS
    {
        /// <summary>
        /// False when no link is set or the gateway cannot be reached.
        /// </summary>
        public static bool SendSMS(string pTel, string pMessage, long pInvoiceAutoID, int pType)
        {
            string _Link = Common.GetSetting("sms_link", "");
            if (string.IsNullOrEmpty(_Link)) return false;
            try
            {
                using (WebClient _Client = new WebClient())
                {
                    _Client.DownloadString(string.Format(_Link, "1", "1", pTel, pType, Uri.EscapeDataString(pMessage), pInvoiceAutoID));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
