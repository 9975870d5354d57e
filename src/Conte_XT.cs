/*
 * Picks one of four record views from the Type query value, remembers the matching detail page
 * name and a status text, and binds that view's seven newest rows by rq into dlYhxt through
 * BindXTDataList. Page_Load calls BindData on every request, postbacks included, and an unknown or
 * missing Type falls back to the sgxk view. Ckeckrq is a helper that tests whether a date value
 * falls on the server's current day.
 */
using System;

namespace PelroRa
{
	public class Conte_XT : ContentBaseClass
	{
		protected System.Web.UI.WebControls.DataList dlYhxt;

		protected string strPage;
		protected string strTemp;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string Type = Request.QueryString["Type"];

			BindData(Type);
		}
		/// <summary>
		/// DateTime.Parse throws on null or unparseable input; the time of day is ignored, so any
		/// moment of today returns true.
		/// </summary>
		protected bool Ckeckrq(object Fzrq)
		{
			DateTime rqc = DateTime.Parse(Fzrq.ToString());
			DateTime rqs = System.DateTime.Now;
			if(rqc.Date == rqs.Date)
				return true;
			else
				return false;
		}
		private void BindData(string Type )
		{
			
			string strSql = "";
			switch(Type)
			{
				case "sgxk":
					strSql = "SELECT top 7 * from v_web_Sgxk order by rq desc";
					strPage = "Content_Sgxk.aspx";
					strTemp = "审批成功";
				
					break;
				case "zljd":
					strSql = "SELECT top 7 * from v_web_Zljd order by rq desc";
					strPage = "Content_Zljd.aspx";
					strTemp = "审批成功";
					break;
				case "jgys":
					strSql = "SELECT top 7 * from v_web_Jgys order by rq desc";
					strPage = "Content_Jgys.aspx";
					strTemp = "已验收";
					break;
				case "yhgl":
					strSql = "SELECT top 7 * from v_web_Yhgl order by rq desc";
					strPage = "Content_Yhgl.aspx";
					strTemp = "审批成功";
					break;
				default:
					strSql = "SELECT top 7 * from v_web_Sgxk order by rq desc";
					strPage = "Content_Sgxk.aspx";
					strTemp = "审批成功";
					break;
			}

			BindXTDataList(strSql,dlYhxt);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
