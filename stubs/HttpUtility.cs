// Stand-in for RestSharp.Contrib.HttpUtility, which no RestSharp served still has: hands on to
// the framework's System.Web.HttpUtility.
using System.Collections.Specialized;

namespace RestSharp.Contrib
{
	public class HttpUtility
	{
		public static NameValueCollection ParseQueryString (string query)
		{
			return System.Web.HttpUtility.ParseQueryString (query);
		}

		public static string UrlEncode (string str)
		{
			return System.Web.HttpUtility.UrlEncode (str);
		}
	}
}
