/*
 * Checks the typed name and password against UserInfo. On a match it stores the trimmed name in
 * Session["LoginName"], which ContentBaseClass reads, then redirects to ReturnUrl or shows a
 * success message.
 */
using System;

namespace PelroRa
{
	/// <summary>
	/// 登录：用户名和密码与 UserInfo 核对，通过后记下登录名并回到 ReturnUrl 指向的页面
	/// </summary>
	public class Login : ContentBaseClass
	{
		protected System.Web.UI.WebControls.TextBox txtLoginName;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Label lblMessage;

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			string loginName = txtLoginName.Text.Trim();
			// The name is trimmed, but the password is compared exactly as typed.
			if (DB.ExeSqlForString("select count(*) from UserInfo where loginName=@p0 and password=@p1", loginName, txtPassword.Text) == "0")
			{
				lblMessage.Text = "用户名或密码错误！";
				return;
			}
			Session["LoginName"] = loginName;
			string returnUrl = Request.QueryString["ReturnUrl"];
			// Without a ReturnUrl the page stays put and shows the success text instead.
			if (returnUrl != null && returnUrl != "")
				Response.Redirect(returnUrl);
			lblMessage.Text = "登录成功。";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
		}
		#endregion
	}
}
