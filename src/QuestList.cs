/*
 * Shows every row of the Questions table in MyDataGrid and lets the grid's delete command remove a
 * row. The first load binds the grid. A delete takes the id from the item's first cell, runs the
 * delete and rebinds the full list. Each bound item is passed to SetDataGridItemAttribute.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;
using SkySword.Web.UI;
namespace PelroRa
{
	public partial class QuestList : ContentBaseClass
	{
		protected System.Web.UI.WebControls.Image Image_Add;
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;

		
		private void Page_Load(object sender, System.EventArgs e)
		{		
			if (!IsPostBack)	
			{
				string strSql="select * from Questions";
				BindPowerDataGrid(strSql, MyDataGrid);
			}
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
			// The first cell's text is taken as the QuestionID, so that column must stay first in
			// the grid.
			string sQuestID=e.Item.Cells[0].Text;
			string strSql=string.Format(" delete from Questions  where QuestionID ='{0}'",sQuestID);
			DB.ExeSql(strSql);
			// Rebinding right after the delete shows the list without the removed row.
			strSql="select * from Questions";
			BindPowerDataGrid(strSql, MyDataGrid);
		}

		private void MyDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			SetDataGridItemAttribute( e,3);
		}
	}
}
