using System;
using System.Threading;
using IsolatorPP.Configuration;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;

namespace BelvoVex
{
    /// <summary>
    /// This class is in charge to connect to the server by either opening a web page with a specified url (and related CGI params) or by sending data to the server without notifying the user.
    /// </summary>
    public class WebPageOpener
    {
        /// <summary>
        /// Runs on a new thread so the ping and HTTP wait never block the caller; any exception is
        /// swallowed, so failures are silent.
        /// </summary>
        public static void OpenWebPage(UrlGenerator.eGraphApi eActivationStat, string newEmail = null, string name = null)
        {
            new Thread(() =>
            {
                try
                {
                    InvokeServer(eActivationStat, newEmail, name);
                }
                catch { }
            }).Start();
        }

        public static void Browse(string url)
        {
            OpenPage(url);
        }

        /// <summary>
        /// Generate a url to invoke the server with some parameters according to the action type provided to it.
        /// </summary>
        private static void InvokeServer(UrlGenerator.eGraphApi eUrlType, string newEmail = null, string name = null)
        {
            LicenseData licData = License.GetLicenseData();

            Fingerprint cFingerprint = new Fingerprint();
            Cid cCid = new Cid();

            if (newEmail != null)
            {
                licData.Company = newEmail;    
            }

			// Passing null for newEmail keeps the stored Company value as the e-mail sent to the
			// server.
			string sUrl = UrlGenerator.Generate(eUrlType, cFingerprint.Value(false), cCid.Value, licData.Company, licData.Key, name);

            switch (eUrlType)
            {
                case UrlGenerator.eGraphApi.SendEmail:
                    SendData(sUrl);
                    break;
                // Reports the license quietly first, then opens the post-activation page in the
                // browser; each step pings the server on its own.
                case UrlGenerator.eGraphApi.ConfirmLicense:
                    SendData(sUrl);
                    OpenPage(UrlGenerator.Generate(UrlGenerator.eWebPage.PostActivation));
                    break;
                // EmailCheck and any unlisted value open the generated link in the browser instead
                // of sending it quietly.
                case UrlGenerator.eGraphApi.EmailCheck:
                default:
                    OpenPage(sUrl);
                    break;
            }
        }

        /// <summary>
        /// Returns false without opening anything when the url is null or the ping fails.
        /// </summary>
        private static bool OpenPage(string url)
        {
            if (url != null)
            {
                if (CanAccessServer())
                {
                    Process.Start(url);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Send to freemium website without opening a browser
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static bool SendData(string url)
        {
            if (url != null)
            {
                if (CanAccessServer())
                {
                    // Create a request using a URL that can receive a post. 
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                    // Twenty seconds in milliseconds; the reply itself is never read.
                    request.Timeout = 20000;

                    // If required by the server, set the credentials.
                    if (request.Proxy is WebProxy)
                    {
                        WebProxy webProxy = (WebProxy)request.Proxy;
                        webProxy.Credentials = CredentialCache.DefaultCredentials;
                        request.Proxy = webProxy;
                    }
                    // Get the response.
                    HttpWebResponse response = null;
                    // Any HTTP or network error is ignored, so true means only that the ping
                    // succeeded and a request was tried.
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (Exception) { }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reachability is judged by a single ICMP ping with a 2.5 second timeout; a network that
        /// blocks ping makes every open or send a silent no-op.
        /// </summary>
        private static bool CanAccessServer()
        {
            try
            {
                Ping p = new Ping();
                PingReply reply = p.Send("www.typemock.com", 2500);

                return (reply.Status == IPStatus.Success);
            }
            catch
            {
                return false; // in case server is not on
            }
        }
    }
}
