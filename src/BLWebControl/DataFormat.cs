/*
 * Checks request values for quotes, semicolons and comment markers, and sends a page to the error
 * page under the application root.
 */
using System.Web.UI;

namespace BLWebControl
{
	public class DataFormat
	{
		/// <summary>
		/// 请求值能否安全地放进带引号的SQL字符串：不含引号、分号、"--" 和 "/*"；null 为安全
		/// </summary>
		public static bool CheckSafeRequest(string value)
		{
			if (value == null)
				return true;
			return value.IndexOf("'") < 0 && value.IndexOf(";") < 0 && value.IndexOf("--") < 0 && value.IndexOf("/*") < 0;
		}

		public static void GotoSafePage(Page page)
		{
			page.Response.Redirect(page.ResolveUrl("~/public/ErrorMsg.aspx"));
		}
	}
}
