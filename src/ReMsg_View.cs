/*
 * Shows one ReMsg row, chosen by the id query value, through four protected strings that the
 * markup reads. On the first load, BindData doubles any quotes in the id, queries the row and
 * copies ReDate, ReMsg, RePhone and ReName into the fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;

namespace PelroRa
{
	public partial class ReMsg_View : ContentBaseClass
	{
		protected string sReName;
		protected string sRePhone; 
		protected string sRedate; 
		protected string sReMsg;
	
		private void BindData(string id)
		{
			// A null id becomes empty and single quotes are doubled, so a missing id simply
			// matches no row.
			string strSql=string.Format("select * from ReMsg where id = '{0}'",(id ?? "").Replace("'","''"));
			
			DataSet ds=DB.ExeSqlForDataSet(strSql,"ReMsg");
			// With no matching row it returns early, leaving all four fields null, so the page
			// renders them empty.
			if (ds.Tables[0].Rows.Count == 0)
				return;
			sRedate=ds.Tables[0].Rows[0]["ReDate"].ToString();
			sReMsg=ds.Tables[0].Rows[0]["ReMsg"].ToString();
			sRePhone=ds.Tables[0].Rows[0]["RePhone"].ToString();
			sReName=ds.Tables[0].Rows[0]["ReName"].ToString();
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string sReID=Request.QueryString["id"];
			if(!IsPostBack)
				BindData(sReID);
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
