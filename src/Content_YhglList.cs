/*
 * Lists v_web_Yhgl rows whose ProName contains the text typed in TB_info_Product. The first
 * request and each submit store the trimmed text in Session["strWhere"], and BindDataGrid reads it
 * back to build the filter and bind MyDataGrid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using SkySword;
using SkySword.Web.UI;
using System.Resources;
using System.ComponentModel;
using BLWebControl;    
namespace PelroRa
{
	/// <summary>
	/// Summary description for Content_YhglList.
	/// </summary>
	public class Content_YhglList :ContentBaseClass 
	{
		protected System.Web.UI.WebControls.TextBox TB_info_from;
		protected System.Web.UI.WebControls.TextBox TB_News_DateB;
		protected System.Web.UI.WebControls.TextBox TB_News_DateE;
		protected System.Web.UI.HtmlControls.HtmlForm news;
		 
		protected System.Web.UI.WebControls.CheckBox CheckBox_Verify;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
		protected System.Web.UI.WebControls.ImageButton IB_Submit;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

		protected string infoType;
		protected string infoView;
		protected System.Web.UI.WebControls.TextBox TB_info_Product;
   
		public Content_YhglList()
		{
  
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
		 
			if(!this.Page.IsPostBack)
			{
				// The session value is set before binding because BindDataGrid reads the filter
				// from the session, not from the textbox.
				Session["strWhere"]=TB_info_Product.Text.Trim();
				BindDataGrid();
			 
			}
		}

		private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		 

			// Overwrites the shared "strWhere" key, which Content_ZljdList also writes for its own
			// filter.
			Session["strWhere"]=TB_info_Product.Text.Trim();

			BindDataGrid();

		 

		}
		  

 

  

 

 

 

 

 

 

 

 
		private void BindDataGrid()
		{
			// Quotes are doubled and the text is wrapped in %…%. An empty filter gives like '%%',
			// matching every non-null ProName, while a'b gives like '%a''b%'.
			string strSql= string.Format("select * from v_web_Yhgl where ProName like '%{0}%'",Convert.ToString(Session["strWhere"]).Replace("'","''"));

			// Column 0 is hidden by default and shown only when RequestLevelCode is non-empty.
			this.MyDataGrid.Columns[0].Visible=false;
			if(RequestLevelCode!=string.Empty)
			{
				this.MyDataGrid.Columns[0].Visible=true;
			}
			this.BindTssjDataGrid(strSql,MyDataGrid);
		}

 
 
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.IB_Submit.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Submit_Click);
		}
		#endregion
	}

}
