/*
 * Builds redirect-endpoint URLs for browser pages and background API calls. Both Generate
 * overloads start from GetFullLinkToUrl, which rereads the ini file's Admin/Host key on each call.
 * Each one then fills a dictionary of query parameters chosen by the enum case and passes it to
 * BuildUrlWithQueryParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BelvoVex
{
	public class UrlGenerator
	{
		private const string PROD_FREEMIUM_API_BASE = "https://www.typemock.com/freemium/api/";

		private const string DEV_FREEMIUM_API_BASE = "https://dev.typemock.com/freemium/api/";

		private const string REDIRECT_URL = ".typemock.com/proxy/redirect.php";


		private const string ACTIVATION_LANDING_PAGE = "https://www.typemock.com/how-to-start-working-with-isolator-pp-pro-windows/";
		private const string COMMUNITY_FORUM = "https://www.typemock.com/answers/";

		/// <summary>
		/// This is evaluated once, when the type initializes. Any Host value other than "prod"
		/// selects the dev base, including a misspelled one.
		/// </summary>
		private static readonly string sHostUrl = new IniFileHandler(IniFile.IniFilePath, ";").GetValue("Admin", "Host", "prod") == "prod" ? PROD_FREEMIUM_API_BASE : DEV_FREEMIUM_API_BASE;

		private const string PostActivationPageId = "9510";
		private const string CommunityPageId = "9512";

		//api id represents current step in the plugin's life cycle.
		private const string InstallApiId = "10000";
		private const string CheckApiId = "10001";
		private const string ConfirmLicenseApiId = "10002";
		private const string EmailCheckApiId = "10003";
		private const string SendEmailApiId = "10004";

		public enum eGraphApi
		{
			Install,
			Check,
			ConfirmLicense,
			EmailCheck,
			SendEmail,
		}

		/// <summary>
		/// The numeric values equal the page id constants, but Generate maps each case through its
		/// switch rather than casting it.
		/// </summary>
		public enum eWebPage
		{
			PostActivation = 9510,
			CommunityForum = 9512,
		}

		public static string GetFullLinkToUrl()
		{
			string host = new IniFileHandler(IniFile.IniFilePath, ";").GetValue("Admin", "Host", "prod");
			return "https://" + (host.CompareTo("dev") == 0 ? "dev" : "www") + REDIRECT_URL;
		}


		public static string Generate(eWebPage ePage)
		{
			string url = GetFullLinkToUrl();

			IDictionary<string, string> queryParams = new Dictionary<string, string>();

			switch (ePage)
			{
				case eWebPage.PostActivation:
					queryParams["id"] = PostActivationPageId;
					break;
				case eWebPage.CommunityForum:
					queryParams["id"] = CommunityPageId;
					break;
			}

			url = BuildUrlWithQueryParams(url, queryParams);

			return url;
		}

		public static string Generate(eGraphApi eApiType, string fingerPrint, string cidValue, string email, string license, string name, string webPageId = "")
		{
			string url = GetFullLinkToUrl();
			
			IDictionary<string, string> queryParams = new Dictionary<string, string>();
			// Every API URL gets fingerprint and cid. Email and license are added unescaped, so
			// only name is percent-encoded.
			queryParams["fingerprint"] = fingerPrint;
			queryParams["cid"] = cidValue;

			switch (eApiType)
			{
				case eGraphApi.Install:
					queryParams["id"] = InstallApiId;
					break;
				case eGraphApi.Check:
					queryParams["id"] = CheckApiId;
					break;
				case eGraphApi.ConfirmLicense:
					queryParams["id"] = ConfirmLicenseApiId;
					queryParams["email"] = email;
					queryParams["license"] = license;
					break;
				case eGraphApi.EmailCheck:
					queryParams["id"] = EmailCheckApiId;
					queryParams["email"] = email;
					break;
				case eGraphApi.SendEmail:
					queryParams["id"] = SendEmailApiId;
					queryParams["email"] = email;
					// A null name becomes an empty value instead of reaching EscapeDataString,
					// which throws on null.
					queryParams["name"] = name==null?"": Uri.EscapeDataString(name);
                    break;
			}

			url = BuildUrlWithQueryParams(url, queryParams);

			return url;
		}

		private static string BuildUrlWithQueryParams(string url, IDictionary<string, string> queryParams)
		{
			UriBuilder builder = new UriBuilder(url);

			StringBuilder sb = new StringBuilder();
			foreach (var queryParam in queryParams)
			{
				// Pairs are joined with & and no leading separator, so id=10001 and cid=C give
				// id=10001&cid=C. A null value appends nothing and leaves key=.
				if (sb.Length > 0)
				{
					sb.Append("&");
				}
				sb.Append(queryParam.Key);
				sb.Append("=");
				sb.Append(queryParam.Value);

			}

			//for builder to escape properly.
			builder.Port = -1;
			builder.Query = sb.ToString();

			// Setting Port to -1 above makes the result use the scheme's default port instead of
			// the one parsed from the base URL.
			return builder.ToString();
		}
	}
}
