/*
 * Shows one record from the v_web_rdzx_text view, chosen by the ID query value, and prepares a
 * download link for its attachment. Page_Load checks ID and then calls BindMsg. BindMsg copies the
 * row's columns into the protected string fields that the markup reads, and calls BindLink only
 * when exactly one row matches. BindLink copies the stored attachment file, named by AttID, into
 * the OADocPath folder under its AttFileName. It then builds Link from that folder's URL plus the
 * file name.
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
	public partial class ContentOA_view : ContentBaseClass
	{
		protected System.Web.UI.WebControls.TextBox txtReNR;
		/// <summary>
		/// Each string field holds one column of the matched row as text. All of them stay null
		/// unless exactly one row matches.
		/// </summary>
		protected string xh;
		protected string lb;
		protected string bh;
		protected string db;
		protected string dw;
		protected string lxdh;
		protected string jysy;
		protected string cbr;
		protected string cljg;
		protected string wcqk;
		protected string bz;
		protected string rq;
		/// <summary>
		/// Link and Title stay null unless at least one download row exists for the content.
		/// </summary>
		protected string Link;
		protected System.Web.UI.WebControls.TextBox txtCode;
		protected System.Web.UI.WebControls.Button btnRe;
		protected System.Web.UI.HtmlControls.HtmlGenericControl msgList;
		protected string Title;
		private void BindMsg(string ID)
		{

			string strSql=String.Format("select * from v_web_rdzx_text where contentID='{0}'",ID);

			DataSet ds= oaDB.ExeSqlForDataSet(strSql,"v_web_rdzx_text");
			// With zero matches, or with several, every field stays null and no link lookup is
			// made.
			if (ds.Tables[0].Rows.Count==1)
			{
				xh=ds.Tables[0].Rows[0]["XH"].ToString();
				lb=ds.Tables[0].Rows[0]["LB"].ToString();
				bh=ds.Tables[0].Rows[0]["BH"].ToString();
				db=ds.Tables[0].Rows[0]["DB"].ToString();
				dw=ds.Tables[0].Rows[0]["DW"].ToString();
				lxdh=ds.Tables[0].Rows[0]["LXDH"].ToString();
				jysy=ds.Tables[0].Rows[0]["JYSY"].ToString();
				cbr=ds.Tables[0].Rows[0]["CBR"].ToString();
				cljg=ds.Tables[0].Rows[0]["CLJG"].ToString();
				wcqk=ds.Tables[0].Rows[0]["WCQK"].ToString();
				bz=ds.Tables[0].Rows[0]["BZ"].ToString();
				rq=ds.Tables[0].Rows[0]["RQ"].ToString();
				// The attachment lookup is keyed by the row's own contentID column, not by the
				// query value.
				string contentID=ds.Tables[0].Rows[0]["contentID"].ToString();
				BindLink(contentID);
			}
		}

		private void BindLink(string ID)
		{
			string strSql=String.Format("select * from v_tdzx_DownLoad where contentid='{0}'",ID);
			DataSet ds= oaDB.ExeSqlForDataSet(strSql," v_tdzx_DownLoad");
			// When several attachment rows exist, only the first one is used.
			if (ds.Tables[0].Rows.Count>0)
			{
				string attID=ds.Tables[0].Rows[0]["AttID"].ToString();
				// GetFileName strips any directory part, so a stored value of a\b\report.doc gives
				// report.doc.
				Title=System.IO.Path.GetFileName(ds.Tables[0].Rows[0]["AttFileName"].ToString());
				string docPath=System.Configuration.ConfigurationSettings.AppSettings["OADocPath"];
				string resourceFile=System.IO.Path.Combine(Server.MapPath(docPath),System.IO.Path.GetFileName(attID));
				string toFile=System.IO.Path.Combine(Server.MapPath(docPath),Title);
	// The overwrite flag lets repeated views of the same record succeed even though the target
	// file already exists from an earlier view.
	System.IO.File.Copy(resourceFile,toFile,true);
				// This is plain concatenation, so the resolved folder URL must end with a slash
				// for the link to be well formed.
				Link=ResolveUrl(docPath)+Title;
				
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.End aborts the request here, so BindMsg runs only for an ID that passed
			// CheckSafeRequest.
			if (!DataFormat.CheckSafeRequest(Request["ID"]))
			{
				DataFormat.GotoSafePage(Page);
				Response.End();
			}

			
			string contentID=Request.QueryString["ID"];
			
				// There is no IsPostBack check, so this runs on every request, postbacks included.
				BindMsg(contentID);
			
	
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
