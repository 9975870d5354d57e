/*
 * Gives the application root's virtual path, adding a missing trailing slash: "/app" becomes
 * "/app/".
 */
using System.Web;

namespace BLWebControl
{
	public class BLFunction
	{
		/// <summary>
		/// 应用程序根的虚拟路径，以 "/" 结尾
		/// </summary>
		public static string GetVirtualPath()
		{
			string path = HttpRuntime.AppDomainAppVirtualPath;
			return path.EndsWith("/") ? path : path + "/";
		}
	}
}
