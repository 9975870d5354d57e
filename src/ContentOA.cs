/*
 * On the first request only, this page sets the inherited TypeName and fills MyDataGrid with every
 * row of the v_web_rdzx view, using the base-class BindOAPowerDataGrid. Postbacks run no query
 * here, so the grid is not rebound on them.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SkySword.Web.UI;
using BLWebControl;
using System.Data.SqlClient;
namespace PelroRa
{
	public partial class ContentOA : ContentBaseClass
	{
		protected System.Web.UI.WebControls.CheckBox CheckBox_Verify;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlForm news;
		protected System.Web.UI.WebControls.ImageButton IB_Submit;
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.TextBox TB_info_biaoti;
		protected System.Web.UI.WebControls.TextBox TB_info_from;
		protected System.Web.UI.WebControls.TextBox TB_News_DateB;
		protected System.Web.UI.WebControls.TextBox TB_News_DateE;
		protected string infoType;
		protected string infoView;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The view is read only on the initial request. A row added later shows only after the
			// page is loaded fresh.
			if(!Page.IsPostBack)
			{
				// TypeName is assigned before the bind call, so it is already set when the
				// inherited binder runs.
				TypeName="人大政协提案";
				string strSql="select * from v_web_rdzx";
				BindOAPowerDataGrid(strSql,MyDataGrid);
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load before base.OnInit runs, so the handler is in
		/// place before the Load event fires.
		/// </summary>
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
