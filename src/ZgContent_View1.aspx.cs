/*
 * Shows one row of the contents table, found by the CONTENTID query value or else by the Text
 * title value, after each request value is screened with DataFormat.CheckSafeRequest. Page_Load
 * picks the lookup, and only on the first load. Each lookup checks view rights for the row's type
 * codes through CheckViewRight. It then fills the protected fields that the page markup reads and
 * stores the click count plus one. A failed check writes an alert-and-close script and then ends
 * the response.
 */
namespace PelroRa
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BLWebControl;

	/// <summary>
	///		ZgContent_View 的摘要说明。
	/// </summary>
	public class ZgContent_View1 : ContentBaseClass
	{
		protected System.Web.UI.WebControls.Label LMessage;
		/// <summary>
		/// Set by the lookup methods; left unset on postback and whenever no row is displayed.
		/// </summary>
		protected string biaoTi,neiRong,From,Time,infoType;
		/// <summary>
		/// Holds the stored count with this view added; for example, a stored value of "41" gives
		/// 42.
		/// </summary>
		protected int Click;//浏览量
		protected string siteName;
		protected string virtualPath;

		#region 检测类
		#region 检测浏览权限
		/// <summary>
		/// Splits a comma-separated list of type codes and allows viewing if GetUserRight grants
		/// VIEW for any one of them. For example, "A,B" passes when only B is granted. An empty
		/// string yields a single empty code to check.
		/// </summary>
		private bool CheckViewRight(string typecode)
		{
			string[] sTypes=typecode.Split(',');
			foreach (string s in sTypes)
			{
				if (GetUserRight(s,"VIEW"))
					return true;
			}
			return false;
		}
		#endregion
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, EventArgs e)
		{
			// Both values are screened before the branch below, so a rejected Text value ends the
			// response even when CONTENTID is the one used.
			if (!DataFormat.CheckSafeRequest(Request["CONTENTID"]))
			{
				DataFormat.GotoSafePage(this.Page);
				Response.End();
			}		
			if (!DataFormat.CheckSafeRequest(Request["Text"]))
			{
				DataFormat.GotoSafePage(this.Page);
				Response.End();
			}		

			// Set on every request, postbacks included, unlike the content fields.
			virtualPath=BLFunction.GetVirtualPath();
			// CONTENTID takes priority over Text; if neither is non-empty, the alert script closes
			// the window.
			if (!this.Page.IsPostBack)
				if( Request.QueryString["CONTENTID"] !=null && Request.QueryString["CONTENTID"] != "")
					ShowContentFromID(Request.QueryString["CONTENTID"]);
				else if( Request.QueryString["Text"] !=null && Request.QueryString["Text"] != "")
					ShowContentFromTitle(Request.QueryString["Text"]);
				else 
				{
					Response.Write("<script>alert('无效参数。');window.close();</script>");
					Response.End();
				}
		}

		/******************************* 根据标题显示信息 ******************************************/
		private void ShowContentFromTitle(string sTitle)
		{

			if (!DataFormat.CheckSafeRequest(sTitle))
			{
				DataFormat.GotoSafePage(this.Page);
				Response.End();
			}
			string sql="";
			string typeCode="";//信息类型代码
			
			sTitle=BLFunction2.NullStringToEmpty(sTitle);
			// Doubling single quotes keeps the title inside the SQL string literal; an InfoType
			// value, if given, narrows the match further.
			sql="select * from contents WHERE info_biaoti='"+sTitle.Replace("'","''")+"'";
			if (Request["InfoType"] !=null && Request["InfoType"] != "")
				sql+=" and infotype='"+Request["InfoType"].Replace("'","''")+"'";
			DataSet ds=DB.ExeSqlForDataSet(sql,"contents");
			// A missing title does not end the response: the page renders this placeholder text
			// and leaves the other fields unset.
			if (ds.Tables[0].Rows.Count==0)
			{
				neiRong="请在后台添加相应内容。";
			}
			else
			{
				// Only the first row is used when several rows share the same title.
				typeCode=ds.Tables[0].Rows[0]["info_Typecode"].ToString();
				if(!CheckViewRight(typeCode))
				{
					Response.Write("<script>alert(\"您没有查看此信息的权限！\");window.close();</script>");
					Response.End();
				}
				// A non-empty bt value replaces the stored title for display only.
				if (Request["bt"] !=null && Request["bt"] != "")
					biaoTi=Request["bt"].Trim();
				else
					biaoTi=ds.Tables[0].Rows[0]["info_biaoti"].ToString();
				neiRong=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_neirong"].ToString());
				infoType=BLFunction2.FormatString(ds.Tables[0].Rows[0]["infotype"].ToString());
				From=ds.Tables[0].Rows[0]["info_from"].ToString();
				Time=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_fabushijian"].ToString());
				// An empty value counts as the first view; int.Parse throws on any non-numeric
				// text.
				string tempClick=ds.Tables[0].Rows[0]["info_click"].ToString();
				if (tempClick!="" && tempClick!=null)
					Click=int.Parse(tempClick)+1;
				else Click=1;
				// The update is keyed on the found row's contentid, so only the displayed row is
				// counted.
				string sqlStr="Update contents set info_click='"+Click+"' where contentID='"+ds.Tables[0].Rows[0]["contentid"].ToString().Replace("'","''")+"'";
				DB.ExeSql(sqlStr);
				ds.Dispose();
			}
		}
		//根据contentid显示信息
		private void ShowContentFromID(string sId)
		{
			if (!DataFormat.CheckSafeRequest(sId))
			{
				DataFormat.GotoSafePage(this.Page);
				Response.End();
			}
			string sql="";
			string typeCode="";//信息类型代码

			sId=BLFunction2.NullStringToEmpty(sId);

			sql=string.Format("select * from contents WHERE contentid='{0}'",sId.Replace("'","''"));
			
			DataSet ds=DB.ExeSqlForDataSet(sql,"contents");
			// Unlike the title lookup, a missing ID ends the response after the alert.
			if (ds.Tables[0].Rows.Count==0)
			{
				Response.Write("<script>alert('无效数据。');window.close();</script>");
				Response.End();
			}

			typeCode=ds.Tables[0].Rows[0]["info_Typecode"].ToString();
			if(!CheckViewRight(typeCode))
			{
				Response.Write("<script>alert(\"您没有查看此信息的权限！\");window.close();</script>");
				Response.End();
			}
			
			// infoType is not assigned on this path.
			biaoTi=ds.Tables[0].Rows[0]["info_biaoti"].ToString();
			neiRong=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_neirong"].ToString());
			From=ds.Tables[0].Rows[0]["info_from"].ToString();
			Time=BLFunction2.FormatString(ds.Tables[0].Rows[0]["info_fabushijian"].ToString());
						
			string tempClick=ds.Tables[0].Rows[0]["info_click"].ToString();
			if (tempClick!="" && tempClick!=null)
				Click=int.Parse(tempClick)+1;
			else Click=1;
			// The update reuses the request's ID, quoted in the same way as the select.
			string sqlStr=string.Format("Update contents set info_click='{0}' where contentid='{1}'",Click,sId.Replace("'","''"));

			DB.ExeSql(sqlStr);

			ds.Dispose();
		}
	}
}
