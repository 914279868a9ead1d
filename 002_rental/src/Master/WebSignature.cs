/*
 * Gets a member's signature image from a remote service over HTTP. StartGetSignature first checks
 * whether an image already exists for the given number. If it does, it downloads the image,
 * requests deletion of the server copy and raises OnDone. Otherwise it sends an insert request
 * through the SMS link and shows a modal waiting form while a timer polls once a second until the
 * image appears or the wait is cancelled. All three link templates can be replaced from settings
 * and are filled with string.Format, so their placeholders must match the arguments used.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace rental.Master
{
    public class WebSignature
    {
        /// <summary>
        /// Filled in StartGetSignature with five arguments in the order of the query keys; pNo goes
        /// in as the mobile value and pMessage as the body.
        /// </summary>
        private string _LinkInsertSMS = "http://sms.example:800/?page=insertSMS&id={0}&password={1}&mobile={2}&title={3}&body={4}&showResult=true";

        /// <summary>
        /// {0} is the signature number. The same number names the image here and the item removed
        /// by the delete link below.
        /// </summary>
        private string _LinkGetSignature = "http://signature.example/Sms/signature/{0}.jpg";

        private string _LinkDeleteSignature = "http://signature.example/Sms/signature/del.php?no={0}";

        public Bitmap SignatureImage = null;
        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check.
        /// </summary>
        public event EventHandler OnDone = delegate { };
        public event EventHandler OnCancel = delegate { };
        /// <summary>
        /// The polling callback stops itself by calling Change with Timeout.Infinite on this field.
        /// </summary>
        public System.Threading.Timer _ThreadImage = null;
        /// <summary>
        /// Set when the waiting form closes without OK or when SendMessage fails; the timer
        /// callback checks it on every tick.
        /// </summary>
        public bool IsCancel = false;
        public string ErrorMessage = "";

        public WebSignature()
        {
            _LinkInsertSMS = Common.GetSetting("sign_link", _LinkInsertSMS);
            _LinkGetSignature = Common.GetSetting("sign_imglink", _LinkGetSignature);
            _LinkDeleteSignature = Common.GetSetting("sign_dellink", _LinkDeleteSignature);
        }

        /// <summary>
        /// Clears the result, error and cancel state first. An empty pNo returns at once with no
        /// event raised.
        /// </summary>
        public void StartGetSignature(string pNo, string pMessage)
        {
            SignatureImage = null;
            ErrorMessage = "";
            IsCancel = false;
            if (!string.IsNullOrEmpty(pNo))
            {
                if (UrlExist(string.Format(_LinkGetSignature, pNo)))
                {
                    SignatureImage = GetBitmap(string.Format(_LinkGetSignature, pNo));
                    SendMessage(string.Format(_LinkDeleteSignature, pNo));
                    OnDone(this, new EventArgs());
                }
                else
                {
                    if (SignatureImage == null)
                    {
                        using (WaitingForm _WaitForm = new WaitingForm() { Text = "簽名", Message = "正在等待會員簽名，請在裝置上簽名。" })
                        {


                            // If this request fails, SendMessage sets IsCancel, so the first tick
                            // cancels the wait and raises OnCancel.
                            string output = SendMessage(string.Format(_LinkInsertSMS, "1", "1", pNo, "<MemSign>", pMessage));

                            // The callback runs on a thread-pool thread, so it touches the form
                            // only through BeginInvoke, and only while the form's handle exists.
                            // The first tick comes one second after start.
                            _ThreadImage = new System.Threading.Timer(delegate(object obj)
                            {
                                if (IsCancel)
                                {
                                    _ThreadImage.Change(Timeout.Infinite, Timeout.Infinite);
                                    OnCancel(this, new EventArgs());
                                    if (_WaitForm.IsHandleCreated)
                                        _WaitForm.BeginInvoke((MethodInvoker)delegate { _WaitForm.DialogResult = DialogResult.Cancel; });
                                }
                                else
                                {
                                    if (UrlExist(string.Format(_LinkGetSignature, pNo)))
                                    {
                                        Bitmap pic = GetBitmap(string.Format(_LinkGetSignature, pNo));
                                        // An image that exists but cannot be decoded gives null,
                                        // so polling continues. On success polling stops, the
                                        // server copy is deleted, the form closes with OK and
                                        // OnDone is raised on the timer thread.
                                        if (pic != null)
                                        {
                                            SignatureImage = pic;
                                            _ThreadImage.Change(Timeout.Infinite, Timeout.Infinite);
                                            SendMessage(string.Format(_LinkDeleteSignature, pNo));
                                            if (_WaitForm.IsHandleCreated)
                                                _WaitForm.BeginInvoke((MethodInvoker)delegate { _WaitForm.DialogResult = DialogResult.OK; });
                                            OnDone(this, new EventArgs());
                                        }
                                    }
                                }
                            }, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));

                            // Any result other than OK sets IsCancel, and the next tick turns that
                            // into OnCancel.
                            if (_WaitForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            {
                                IsCancel = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a HEAD request and counts any response returned without an exception as existing.
        /// A WebException, raised for error statuses such as 404 or for a failed connection, gives
        /// false.
        /// </summary>
        public bool UrlExist(string pUrl) 
        {
            bool result = false;
            HttpWebResponse response = null;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pUrl);
            // Set the Method property to 'HEAD' to get the headers only and not the whole content  
            request.Method = "HEAD";

            try
            {
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    result = true;
                }
            }
            catch (WebException)
            {
                /* A WebException will be thrown if the status of the response is not `200 OK`  
                 * If the exception is 404 thrown, that means the file does not exist  
                 */
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
    
            return result;
        }

        /// <summary>
        /// Returns the response body, or, on any failure, an empty string after setting
        /// ErrorMessage and IsCancel; StartGetSignature relies on that flag to end the wait.
        /// </summary>
        public string SendMessage(string pUrl)
        {
            string Output = "";

            string url = pUrl;
            try
            {
                using (WebClient client = new WebClient())
                {
                    String result = client.DownloadString(url);
                    Output = result;
                }
            }
            catch (System.Exception)
            {
                ErrorMessage = "沒法連上簽名伺服器！";
                IsCancel = true;
            }

            return Output;
        }

        /// <summary>
        /// Posts para as a form-encoded body and returns the response text. A failure while writing
        /// the body returns that exception's message instead, but failures from GetResponse are not
        /// caught here.
        /// </summary>
        private string PostMessage(string url, string para)
        {
            string Output = "";
            string param = para;
            StreamWriter sw = null;
            HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Method = "POST";
            request.ContentLength = param.Length;
            request.ContentType = "application/x-www-form-urlencoded";
            try
            {
                sw = new StreamWriter(request.GetRequestStream());
                sw.Write(param);
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (sw != null) sw.Close();
            }
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                Output = sr.ReadToEnd();
                sr.Close();
            }

            return Output;
        }

        /// <summary>
        /// Decodes the image at pUrl into a Bitmap. Any download or decode failure returns null,
        /// which the poller treats as "not ready yet".
        /// </summary>
        public Bitmap GetBitmap(string pUrl) 
        {
            Bitmap Output = null;
            try 
            {
                using (WebClient client = new WebClient())
                {
                    Stream stream = client.OpenRead(pUrl);
                    Output=new Bitmap(stream);
                    stream.Flush();
                    stream.Close();
                }
            }
            catch (System.Exception)
            {
            }

            return Output;
        }
    }
}
