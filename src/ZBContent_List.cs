/*
 * On the first load, fills MyDataGrid through the inherited BindZBPowerDataGrid with all rows of
 * 审批公示表, newest 公示日期 first. Postbacks rebind nothing here.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;
using SkySword.Web.UI;

namespace PelroRa
{
	public partial class ZBContent_List : ContentBaseClass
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
			if (!Page.IsPostBack)
			{

				// The query does the sorting, so the grid receives the rows already in descending
				// 公示日期 order.
				string strSql="select * from 审批公示表 order by 公示日期 desc";
				
				
				// This uses the BindZBPowerDataGrid binder rather than BindPowerDataGrid.
				BindZBPowerDataGrid(strSql,MyDataGrid);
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
