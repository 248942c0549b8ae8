/*
 * Builds HTTP requests for validation URLs and turns each response into validation data through
 * the parser set in the constructor. FetchValidationData gets a request from CreateHttpWebRequest,
 * reads the response stream with the parser and returns the result, and any exception yields a
 * result marked Failed.
 */
using System.Net;
using System.IO;
using IsolatorPP.Configuration;

namespace BelvoVex {
    public class WebResponseHandler {

        /// <summary>
        /// Timeout in milliseconds, so requests give up after 10 seconds.
        /// </summary>
        private const int timeout = 10000;

        private IResponseParser responseParser;

        public WebResponseHandler() {
            responseParser = new XmlParser();
        }

        internal HttpWebRequest CreateHttpWebRequest(UrlGenerator.eGraphApi eUrlType, Fingerprint fp, Cid cid, string email) {
            var url = UrlGenerator.Generate(eUrlType, fp.Value(false), cid.Value, email, "", "", "");
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = timeout;
            // Only a WebProxy gets the default credentials; any other proxy is left unchanged.
            var proxy = request.Proxy as WebProxy;
            if (proxy != null) {
                proxy.Credentials = CredentialCache.DefaultCredentials;
                request.Proxy = proxy;
            }
            return request;
        }

        public Model.ValidationData FetchValidationData(UrlGenerator.eGraphApi eActivationStat, Fingerprint fp, string email = null) {
            try {
                var request = CreateHttpWebRequest(eActivationStat, fp, new Cid(), email);
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream())) {
                    // Init must come before Parse, because the parser reads from this reader,
                    // which is disposed when the using block ends.
                    responseParser.Init(reader);
                    return responseParser.Parse();
                }
            } catch {
                return new Model.ValidationData() { Failed = true };
            }
        }

    }

}
