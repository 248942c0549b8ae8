/*
 * Checks the links UrlGenerator builds and the INI reading that picks their host. The constructor
 * removes any INI file first, so links use the production host unless a test writes a file.
 */
using System.IO;
using Xunit;

namespace BelvoVex.Tests
{
    public class UrlGeneratorTests
    {
        public UrlGeneratorTests()
        {
            TestSupport.ResetUserSettings();
        }

        [Fact]
        public void WithoutAnIniFileTheCommunityLinkGoesToProduction()
        {
            var url = UrlGenerator.Generate(UrlGenerator.eWebPage.CommunityForum);
            Assert.StartsWith("https://www.", url);
            Assert.EndsWith("/proxy/redirect.php?id=9512", url);
        }

        [Fact]
        public void IniHostDevSelectsTheDevHost()
        {
            // After the reset the INI file's folder may be absent, so it is created before
            // writing.
            Directory.CreateDirectory(Path.GetDirectoryName(IniFile.IniFilePath));
            File.WriteAllText(IniFile.IniFilePath, "[Admin]\nHost=dev ; test server\n");
            Assert.StartsWith("https://dev.", UrlGenerator.GetFullLinkToUrl());
        }

        [Fact]
        public void IniValuesComeOnlyFromTheirSectionWithoutComments()
        {
            var path = Path.GetTempFileName();
            // Traced: the first line is all comment, Host=top comes before any section, and
            // [Other] is the wrong section. In [admin], " Host = dev ;note" trims to key Host and
            // value dev.
            File.WriteAllText(path, "; Host=dev\nHost=top\n[Other]\nHost=other\n[admin]\n Host = dev ;note\nPort=\n");
            var ini = new IniFileHandler(path, ";");
            Assert.Equal("dev", ini.GetValue("Admin", "host", "prod"));
            // An empty value after = is returned as "", not as the default.
            Assert.Equal("", ini.GetValue("Admin", "Port", "443"));
            Assert.Equal("prod", ini.GetValue("Admin", "User", "prod"));
            Assert.Equal("prod", ini.GetValue("Missing", "Host", "prod"));
            File.Delete(path);
        }

        [Fact]
        public void SendEmailLinkCarriesItsQuery()
        {
            var url = UrlGenerator.Generate(UrlGenerator.eGraphApi.SendEmail, "FP123456", "C-42", "a@b.example", "KEY-1", "Ann Lee");
            // The key argument does not appear in the query, and the space in the name is encoded
            // as %20.
            Assert.EndsWith("/proxy/redirect.php?fingerprint=FP123456&cid=C-42&id=10004&email=a@b.example&name=Ann%20Lee", url);
        }
    }
}
