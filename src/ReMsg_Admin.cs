/*
 * Lists the ReMsg rows for one content item, chosen by the ContentID query value, and shows that
 * item's info_biaoti as Title. BindData runs on the first load and again after each grid delete. A
 * delete removes the ReMsg row whose id is in the item's first cell.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;
using SkySword.Web.UI;
namespace PelroRa
{
	public partial class ReMsg_Admin : ContentBaseClass
	{
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
		protected string Title; 
	
		private void BindData(string ContentID)
		{
			// Null becomes empty and single quotes are doubled before the value goes into both
			// queries, so O'Brien becomes O''Brien.
			string safeID=(ContentID ?? "").Replace("'","''");
			string strSql=string.Format("select * from ReMsg where contentid='{0}'",safeID);
			BindPowerDataGrid(strSql,MyDataGrid);
			
			strSql=string.Format("select * from Contents where contentid='{0}'",safeID);
		 
			DataSet ds=DB.ExeSqlForDataSet(strSql,"Content");
			// Title stays null when no Contents row matches.
			if (ds.Tables[0].Rows.Count > 0)
				Title =ds.Tables[0].Rows[0]["info_biaoti"].ToString();
		
		
		}
			
		private void Page_Load(object sender, System.EventArgs e)
		{
			string sContentID= Request.QueryString["ContentID"];
			if(!IsPostBack)
				BindData(sContentID);
		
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
			this.MyDataGrid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.MyDataGrid_DeleteCommand);
			this.MyDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MyDataGrid_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void MyDataGrid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The first grid cell must hold the ReMsg id as text.
			string sReID=e.Item.Cells[0].Text;
			string strSql=string.Format(" delete from ReMsg  where id ='{0}'",sReID);
			DB.ExeSql(strSql);
			// ContentID is not kept in a field, so the rebind reads it from the query string
			// again.
			BindData(Request.QueryString["ContentID"]);
		}

		/// <summary>
		/// Attached in InitializeComponent, but it does nothing for each item.
		/// </summary>
		private void MyDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}
	}
}
