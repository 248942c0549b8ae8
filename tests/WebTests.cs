/*
 * Exercises the code that talks to the web server started by stubs/website/start.sh, which writes
 * each request it gets to requests.log in its folder. The constructor resets user settings and
 * deletes that log, so only the current test's requests appear. One test stops the server and
 * starts it again in finally, so later tests still find it running. The parser tests need no
 * server and give replies to XmlParser directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BelvoVex.Model;
using IsolatorPP.Configuration;
using Xunit;

namespace BelvoVex.Tests
{
    /// <summary>
    /// Runs against the web stand-in that stubs/website/start.sh started.
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// WEB_STANDIN_DIR overrides the folder; /tmp/web-standin is used otherwise.
        /// </summary>
        private static readonly string StandInDir = Environment.GetEnvironmentVariable("WEB_STANDIN_DIR") ?? "/tmp/web-standin";
        private static readonly string RequestLog = Path.Combine(StandInDir, "requests.log");

        public WebTests()
        {
            TestSupport.ResetUserSettings();
            File.Delete(RequestLog);
        }

        private static void RunStandInScript(string argument)
        {
            var script = Path.Combine(TestSupport.RepoRoot, "stubs", "website", "start.sh");
            // The script path is quoted so a repository path with spaces stays one argument; a
            // nonzero exit fails the test.
            using (var process = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" " + argument) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void EmailCheckReturnsTheServersAnswer()
        {
            var data = new WebResponseHandler().FetchValidationData(UrlGenerator.eGraphApi.EmailCheck, new Fingerprint(), "a@b.example");
            Assert.False(data.Failed);
            Assert.Equal("a@b.example", data.Email);
            Assert.False(data.IsValid);
            Assert.Equal("", data.License);
        }

        [Fact]
        public void SendEmailReachesTheServer()
        {
            WebPageOpener.OpenWebPage(UrlGenerator.eGraphApi.SendEmail, "a@b.example", "Ann Lee");
            string request = null;
            // Polls up to 100 times at 100 ms, about ten seconds, for the first logged request.
            for (int i = 0; i < 100 && request == null; i++)
            {
                Thread.Sleep(100);
                if (File.Exists(RequestLog)) request = File.ReadAllLines(RequestLog).FirstOrDefault();
            }
            Assert.NotNull(request);
            Assert.Contains("&id=10004&email=a@b.example&name=Ann%20Lee", request);
        }

        [Fact]
        public void EmailCheckFailsWhenTheServerIsDown()
        {
            RunStandInScript("stop");
            try
            {
                var data = new WebResponseHandler().FetchValidationData(UrlGenerator.eGraphApi.EmailCheck, new Fingerprint(), "a@b.example");
                Assert.True(data.Failed);
            }
            finally
            {
                // Running the script with no argument starts the server again.
                RunStandInScript("");
            }
        }

        private static ValidationData Parse(string reply)
        {
            var parser = new XmlParser();
            // The reply text is given to the parser as a UTF-8 stream.
            parser.Init(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(reply))));
            return parser.Parse();
        }

        [Fact]
        public void ParserMarksMissingNodes()
        {
            var licensed = Parse("<r><email>a@b.example</email><isEmailValidated>1</isEmailValidated><license>L-1</license></r>");
            Assert.False(licensed.Failed);
            Assert.True(licensed.IsValid);
            Assert.Equal("L-1", licensed.License);

            // A missing email sets Failed and leaves Email null, yet IsValid and an empty License
            // still come through.
            var noEmail = Parse("<r><isEmailValidated>1</isEmailValidated></r>");
            Assert.True(noEmail.Failed);
            Assert.Null(noEmail.Email);
            Assert.True(noEmail.IsValid);
            Assert.Equal("", noEmail.License);

            // A missing isEmailValidated sets Failed with IsValid false, and License stays null
            // rather than empty.
            var noStatus = Parse("<r><email>a@b.example</email></r>");
            Assert.True(noStatus.Failed);
            Assert.Equal("a@b.example", noStatus.Email);
            Assert.False(noStatus.IsValid);
            Assert.Null(noStatus.License);
        }
    }
}
