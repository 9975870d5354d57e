/*
 * Lists rows of the bl_jg..v_QcyjWsgs_list view in a PowerDataGrid and lets two text boxes narrow
 * the list. Page_Load binds the full list on the first request. A later click on IB_Submit binds
 * again with the text boxes' current values. Both paths go through BindDataGrid, which builds the
 * SQL and passes it to BindPowerDataGrid from ContentBaseClass.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLWebControl;
using System.Security.Cryptography;
using SkySword.Web.UI;

/// <summary>
/// ContentListOne 的摘要说明
/// </summary>
namespace PelroRa
{
	public class ContentListQcyj : ContentBaseClass
	{
		protected System.Web.UI.WebControls.CheckBox CheckBox_Verify;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.ImageButton IB_Submit;
		protected string infoType;
		protected string infoView;
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;

		

		protected System.Web.UI.HtmlControls.HtmlForm news;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

		protected System.Web.UI.WebControls.TextBox txtXmmc;
		protected System.Web.UI.WebControls.TextBox txtSbdw;

		protected System.Web.UI.WebControls.TextBox TB_News_DateB;
		protected System.Web.UI.WebControls.TextBox TB_News_DateE;
		private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.BindDataGrid();
		}

        /// <summary>
        /// The query starts from 'where 1=1' so that each filter can be added in the same way with
        /// ' and ...'. A box adds a LIKE with wildcards on both sides only when its trimmed text is
        /// not empty. Single quotes are doubled so the text stays inside the literal: typing a'b
        /// gives like '%a''b%'. If both boxes are blank, no filter is added and every row is
        /// listed.
        /// </summary>
        private void BindDataGrid()
        {
            string TempSQL = "select * from bl_jg..v_QcyjWsgs_list where 1=1";
            if (this.txtXmmc.Text.Trim() != "")
                TempSQL = TempSQL + string.Format(" and xmmc like '%{0}%'", this.txtXmmc.Text.Trim().Replace("'", "''"));
            if (this.txtSbdw.Text.Trim() != "")
                TempSQL = TempSQL + string.Format(" and sbqy like '%{0}%'", this.txtSbdw.Text.Trim().Replace("'", "''"));
            this.BindPowerDataGrid(TempSQL, this.MyDataGrid);
        }

		

		

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack)
			{
                BindDataGrid();
			}
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Click and Load handlers are attached
		/// before the Load event fires.
		/// </summary>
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
			this.IB_Submit.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
