/*
 * Shows one record from v_web_Yhgl. Page_Load passes the Id query value to DataToPage, which fills
 * the protected string fields for the page markup when exactly one row matches and leaves them
 * null otherwise.
 */
using System;
using System.Data;         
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
	/// Summary description for Content_Yhgl.
	/// </summary>
	public class Content_Yhgl : ContentBaseClass
	{
	 

  

   
		/// <summary>
		/// Each of these stays null unless DataToPage found exactly one row for the Id.
		/// </summary>
		protected string Xmmc;
		protected string Zj;
		protected string Mj;
		protected string Ksrq;
		protected string Jsrq;
		protected string Yhdw;
		protected string Frdb;
		protected string Fzr;
		protected string Xcfzr;
   
		public Content_Yhgl()
		{
  
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		 
			string Id =  Request.QueryString["Id"];


			 DataToPage(Id);

		}
		/// <summary>
		/// 根据传进来的Id，查出数据，显示出来
		/// </summary>
		/// <param name="Id"></param>
		private void DataToPage(string Id)
		{
			// A null Id becomes an empty string and single quotes are doubled, so Id a'b queries
			// id='a''b'.
			string strSql = String.Format("select * from v_web_Yhgl where id='{0}'",(Id ?? "").Replace("'","''"));
			DataSet ds= DBxmjj.ExeSqlForDataSet(strSql,"v_web_Yhgl");
			if(ds.Tables[0].Rows.Count==1)
			{
				Xmmc = ds.Tables[0].Rows[0]["ProName"].ToString();
				Zj = ds.Tables[0].Rows[0]["Zj"].ToString();
				Mj = ds.Tables[0].Rows[0]["Mj"].ToString();
				Yhdw = ds.Tables[0].Rows[0]["Yhdw"].ToString();
				Frdb = ds.Tables[0].Rows[0]["Frdb"].ToString();
				Fzr = ds.Tables[0].Rows[0]["Fzr"].ToString();
				Xcfzr = ds.Tables[0].Rows[0]["Xcfzr"].ToString();

				DateTime ksrq=new DateTime();
				DateTime jsrq=new DateTime();

				// Both columns are cast straight to DateTime.
				ksrq = (System.DateTime)ds.Tables[0].Rows[0]["Kssj"];
				jsrq = (System.DateTime)ds.Tables[0].Rows[0]["Jssj"];

				// {0:D} uses the current culture's long date pattern, so Ksrq and Jsrq show a
				// written-out date with no time part.
				Ksrq = String.Format("{0:D}",ksrq);
				Jsrq = String.Format("{0:D}",jsrq);

			}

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

		}
		#endregion
	}

}
