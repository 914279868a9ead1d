/*
 * Talks to an optional web customer service whose base address comes from the webcustomer_link
 * setting; if that setting is empty, both methods do nothing. SaveCustomer sends an action=update
 * request that pairs a web customer id with a local customer id. GetData fetches, with
 * action=last, a JSON object of string pairs. All exceptions are caught and dropped, so GetData
 * then returns an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace rental.Master
{
    public static class WebCustomer
    {
        public static void SaveCustomer(long pWebCustomerAutoID, long pLocalCustomerAutoID)
        {
            bool IsSend = false;

            string url = Common.GetSetting("webcustomer_link", "");
            if (!string.IsNullOrEmpty(url)) {
                try
                {
                    IsSend = false;

                    using (WebClient client = new WebClient())
                    {

                        // Starts the query with ? or &, depending on whether the setting already
                        // has one; a link ending in ?k=1 becomes ?k=1&action=update&id=5&downid=9
                        // for ids 5 and 9.
                        if (url.IndexOf("?") < 0) url += "?action=update"; else url += "&action=update";

                        url = url + "&id=" + pWebCustomerAutoID.ToString() + "&downid=" + pLocalCustomerAutoID.ToString();

                        String result = client.DownloadString(url);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public static Dictionary<string,string> GetData()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            bool IsSend = false;

            string url = Common.GetSetting("webcustomer_link", "");
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    IsSend = false;
                    using (WebClient client = new WebClient())
                    {

                        if (url.IndexOf("?") < 0) url += "?action=last"; else url += "&action=last";
                        // The response is read as UTF-8.
                        client.Encoding = Encoding.UTF8;
                        String data = client.DownloadString(url);
                        if (!string.IsNullOrEmpty(data)) {
                            // A body that is not a flat JSON object with string values throws
                            // inside the try, and the empty dictionary is returned.
                            result = JsonConvert.DeserializeObject<Dictionary<string, string>>(data);
                            IsSend = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
        }

            return result;
        }

    }
}
