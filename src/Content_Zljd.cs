/*
 * Shows one record from v_web_Zljd. Page_Load hands the Id query value to DataToPage, which fills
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
using System.Drawing;
using SkySword;
using SkySword.Web.UI;
using System.Resources;
using System.ComponentModel;
using BLWebControl;    
namespace PelroRa 
{
	/// <summary>
	/// Summary description for Content_Zljd.
	/// </summary>
	public class Content_Zljd : ContentBaseClass
	{
	 

  

   
		/// <summary>
		/// Each of these stays null unless DataToPage found exactly one row for the Id.
		/// </summary>
		protected string Xmmc;
		protected string Xmdz;
		protected string Ghxkzh;
		protected string Ssdq;
		protected string Zblx;
		protected string Gclb;
		protected string Tzlx;
		protected string Gcqk;
		protected string Kgrq;
		protected string Jsdw;
		protected string Sgdw;
   
		public Content_Zljd()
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
			// A null Id turns into an empty string and single quotes are doubled, so a'b queries
			// id='a''b'.
			string strSql = String.Format("select * from v_web_Zljd where id='{0}'",(Id ?? "").Replace("'","''"));
			DataSet ds= DBxmjj.ExeSqlForDataSet(strSql,"v_web_Zljd");
			if(ds.Tables[0].Rows.Count==1)
			{
				Xmmc = ds.Tables[0].Rows[0]["ProName"].ToString();
				Xmdz = ds.Tables[0].Rows[0]["Address"].ToString();
				Ghxkzh = ds.Tables[0].Rows[0]["gcsgxkzh"].ToString();
				Ssdq = ds.Tables[0].Rows[0]["Region"].ToString();
				Zblx = ds.Tables[0].Rows[0]["InvestType"].ToString();
				Gclb = ds.Tables[0].Rows[0]["gclb"].ToString();
				Tzlx = ds.Tables[0].Rows[0]["tzlx"].ToString();
				Gcqk = ds.Tables[0].Rows[0]["gcqk"].ToString();
				Sgdw = ds.Tables[0].Rows[0]["Sgdw"].ToString();
				Jsdw = ds.Tables[0].Rows[0]["Jsdw"].ToString();




				DateTime kgrq=new DateTime();
 

				// Only the Start column is read as a date here, cast directly to DateTime.
				kgrq = (System.DateTime)ds.Tables[0].Rows[0]["Start"];
 

				// {0:D} renders the date with the current culture's long date pattern and no time
				// part.
				Kgrq = String.Format("{0:D}",kgrq);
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
