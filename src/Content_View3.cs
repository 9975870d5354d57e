/*
 * Displays one row of the contents table and counts the view. The row is found by CONTENTID or id,
 * or, failing those, by an exact title taken from Text. Each lookup checks that the user may VIEW
 * at least one of the row's comma-separated type codes. It then fills the protected fields that
 * the markup reads and writes info_click plus one back to the row. A request with none of these
 * values ends with an alert that closes the window.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;

namespace PelroRa
{
	/// <summary>
	/// 信息显示页面
	/// </summary>
	public partial class Content_View3 : ContentBaseClass
	{
		protected int Click;
		protected string From;
		protected System.Web.UI.WebControls.Label LMessage;
		protected string Time;
		protected string biaoTi;
		protected string neiRong;
		protected string siteName;
		protected string virtualPath;

		/// <summary>
		/// Returns true as soon as any code in the list grants VIEW. For "a,b" it asks GetUserRight
		/// about a first and stops there if that succeeds. An empty typecode splits into one empty
		/// code, which is still checked.
		/// </summary>
		private bool CheckViewRight(string typecode)
		{
			bool result=false;
			foreach(string tp in typecode.Split(','))
			{
				if(this.GetUserRight(tp,"VIEW"))
				{
					result=true;
					break;
				}
			}
			return result;
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// virtualPath is set on every request, before the postback check.
			virtualPath=BLFunction.GetVirtualPath();
			if (!Page.IsPostBack)
			{
				//以下五行实现加权限判断后额外加上的实现从其他信息页面链接查询具体条目的方法
				//2006-07-17
				string contxtID=Request.QueryString["CONTENTID"];
				string id=Request.QueryString["id"];
				// CONTENTID wins over id whenever it is present. An empty CONTENTID therefore
				// blanks id and sends the request on to the Text branch.
				if(contxtID!=null)id=contxtID;
				if (id!=null && id!="")
					ShowContentFromID(id);
				else if(Request.QueryString["Text"]!=null && Request.QueryString["Text"]!="")
					ShowContentFromTitle(Request.QueryString["Text"]);
				else
				{
					Response.Write("<script>alert('无效参数。');window.close();</script>");
					Response.End();
				}
			}
		}

		/// <summary>
		/// 通过标题获取信息内容
		/// </summary>
		private void ShowContentFromTitle(string sTitle)
		{
			if (!DataFormat.CheckSafeRequest(sTitle))
			{
				DataFormat.GotoSafePage(Page);
				Response.End();
			}

			string title=BLFunction2.NullStringToEmpty(sTitle);
			string strSql=String.Format("select * from contents WHERE info_biaoti='{0}'",title);
			// An optional InfoType request value narrows the title match to one infotype, with its
			// single quotes doubled.
			if (Request["InfoType"]!=null && Request["InfoType"] !="")
				strSql+=String.Format(" and infotype='{0}'",Request["InfoType"].Replace("'","''"));
			DataSet ds= DB.ExeSqlForDataSet(strSql,"contents");
			// A missing title is not treated as an error: the page shows a placeholder message and
			// no click is counted.
			if (ds.Tables[0].Rows.Count==0)
				neiRong="请在后台添加相应内容。";
			else
			{
				String typecode=ds.Tables[0].Rows[0]["info_Typecode"].ToString();
				// Response.End aborts the request, so a user without the right gets only the alert
				// and the counter is not updated.
				if(!CheckViewRight(typecode))
				{
					Response.Write("<script>alert(\"您没有查看此信息的权限！\");window.close();</script>");
					Response.End();
				}
				// A non-empty bt value replaces the displayed title after trimming. The stored
				// title is not changed.
				if ( Request["bt"]!=null && Request["bt"] != "" )
					biaoTi=Request["bt"].Trim();
				else
					biaoTi=ds.Tables[0].Rows[0]["info_biaoti"].ToString();
				neiRong=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_neirong"].ToString());
				From=ds.Tables[0].Rows[0]["info_from"].ToString();
				Time=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_fabushijian"].ToString());
				string tempClick=ds.Tables[0].Rows[0]["info_click"].ToString();
				// info_click is read as text. An empty value starts the count at 1; otherwise, for
				// example, 41 becomes 42. A non-numeric value makes int.Parse throw.
				if (tempClick!="" && tempClick!=null)
					Click=int.Parse(tempClick) + 1;
				else
					Click=1;

				string contentID=BLFunction2.FormatString(ds.Tables[0].Rows[0]["contentid"].ToString());
				// The update targets the row by its own contentid column, after that value has
				// passed through FormatString.
				string SqlStatement=string.Format("Update contents set info_click='{0}' where contentid='{1}'",Click,contentID);
				DB.ExeSql(SqlStatement);

				ds.Dispose();
			}
		}

		/// <summary>
		/// 通过ID获取信息内容
		/// </summary>
		private void ShowContentFromID(string sId)
		{
			if (!DataFormat.CheckSafeRequest(sId))
			{
				DataFormat.GotoSafePage(Page);
				Response.End();
			}

			string id=BLFunction2.NullStringToEmpty(sId);
			string strSql=String.Format("select * from contents WHERE contentid='{0}'",id);

			DataSet ds= DB.ExeSqlForDataSet(strSql,"contents");
			// When no row matches, Response.End stops the request before the row index below is
			// reached.
			if (ds.Tables[0].Rows.Count==0)
			{
				Response.Write("<script>alert('无效数据。');window.close();</script>");
				Response.End();
			}
			String typecode=ds.Tables[0].Rows[0]["info_Typecode"].ToString();
			if(!CheckViewRight(typecode))
			{
				Response.Write("<script>alert(\"您没有查看此信息的权限！\");window.close();</script>");
				Response.End();
			}
			biaoTi=ds.Tables[0].Rows[0]["info_biaoti"].ToString();
			neiRong=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_neirong"].ToString());
			From=ds.Tables[0].Rows[0]["info_from"].ToString();
			Time=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_fabushijian"].ToString());
			string tempClick=ds.Tables[0].Rows[0]["info_click"].ToString();
			if (tempClick!="" && tempClick!=null)
				Click=int.Parse(tempClick) + 1;
			else
				Click=1;

			// Unlike the title path, this update is keyed by the request id rather than by the
			// row's contentid column.
			string SqlStatement=string.Format("Update contents set info_click='{0}' where contentid='{1}'",Click,id);
			DB.ExeSql(SqlStatement);

			ds.Dispose();
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
