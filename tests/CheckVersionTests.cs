/*
 * Tests CheckVersion.NeedsUpdate by feeding it canned update replies through a file instead of a
 * live request. Each test gets a fresh temporary file whose path is put in UPDATE_REPLY_FILE.
 * CheckWithReply writes the reply there and asks whether version 2.1.0 needs an update. Dispose
 * clears the variable and deletes the file after each test.
 */
using System;
using System.IO;
using BelvoVex.AutoUpdate;
using Xunit;

namespace BelvoVex.Tests
{
    public class CheckVersionTests : IDisposable
    {
        /// <summary>
        /// Path.GetTempFileName creates an empty file, so the path exists before any reply is
        /// written.
        /// </summary>
        private readonly string replyFile = Path.GetTempFileName();

        public CheckVersionTests()
        {
            Environment.SetEnvironmentVariable("UPDATE_REPLY_FILE", replyFile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UPDATE_REPLY_FILE", null);
            File.Delete(replyFile);
        }

        /// <summary>
        /// Each call overwrites the whole file, so successive replies in one test never mix.
        /// </summary>
        private VersionStatus CheckWithReply(string reply)
        {
            File.WriteAllText(replyFile, reply);
            return CheckVersion.NeedsUpdate("2.1.0");
        }

        [Fact]
        public void NewerVersionNeedsUpdate()
        {
            var status = CheckWithReply("<Update><AvailableVersion>2.2.0</AvailableVersion><DownloadURL>https://downloads.example/2.2.0</DownloadURL><LatestChanges>Faster</LatestChanges></Update>");
            Assert.Null(status.Error);
            Assert.True(status.NeedsUpdate);
            Assert.Equal("2.2.0", status.NewVersion);
            Assert.Equal("https://downloads.example/2.2.0", status.Url);
            Assert.Equal("Faster", status.LatestChanges);
        }

        [Fact]
        public void OlderEmptyAndBrokenRepliesNeedNoUpdate()
        {
            // Url of a fresh VersionStatus, used to check that a reply with an older version
            // leaves Url at its default.
            var defaultUrl = new VersionStatus().Url;

            var older = CheckWithReply("<Update><AvailableVersion>2.0.9</AvailableVersion></Update>");
            Assert.False(older.NeedsUpdate);
            Assert.False(older.HasError);
            Assert.Equal(defaultUrl, older.Url);

            var none = CheckWithReply("");
            Assert.False(none.NeedsUpdate);
            Assert.False(none.HasError);

            // A reply with no AvailableVersion counts as an error, not as "no update".
            var noVersion = CheckWithReply("<Update><DownloadURL>https://downloads.example</DownloadURL></Update>");
            Assert.True(noVersion.HasError);
            Assert.False(noVersion.NeedsUpdate);

            var notXml = CheckWithReply("Service unavailable");
            Assert.True(notXml.HasError);
            Assert.IsType<System.Xml.XmlException>(notXml.Error);
        }
    }
}
