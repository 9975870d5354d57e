/*
 * Shows one record of the v_web_Sgxk view, read through DBxmjj and selected by the Id query value,
 * as display strings. Page_Load calls DataToPage on every request, and the strings are set only
 * when exactly one row matches, staying null otherwise.
 */
using System;
using System.Data;

namespace PelroRa
{
	public class Content_Sgxk : ContentBaseClass
	{  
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
		protected string Jgrq;
		protected string Sjmj;
		
		public Content_Sgxk()
		{
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string ID = Request.QueryString["Id"];

			DataToPage(ID);
		}
		private void DataToPage(string Id )
		{
			
			// A missing Id becomes an empty string, and single quotes are doubled before it enters
			// the query.
			string strSql = string.Format("select * from v_web_Sgxk where id='{0}'",(Id ?? "").Replace("'", "''"));
			DataSet ds = DBxmjj.ExeSqlForDataSet(strSql, "v_web_Sgxk");
			if(ds.Tables[0].Rows.Count == 1)
			{

				Xmmc = ds.Tables[0].Rows[0]["ProName"].ToString();
				Xmdz = ds.Tables[0].Rows[0]["Address"].ToString();
				Ghxkzh = ds.Tables[0].Rows[0]["gcsgxkzh"].ToString();
				Ssdq = ds.Tables[0].Rows[0]["Region"].ToString();
				Zblx = ds.Tables[0].Rows[0]["InvestType"].ToString();
				Gclb = ds.Tables[0].Rows[0]["gclb"].ToString();
				Tzlx = ds.Tables[0].Rows[0]["tzlx"].ToString();
				Gcqk = ds.Tables[0].Rows[0]["gcqk"].ToString();
				// The Start and EndDT columns must be non-null, since a DBNull value fails the
				// direct cast; {0:D} renders the current culture's long date pattern.
				DateTime Start = (DateTime)ds.Tables[0].Rows[0]["Start"];
				Kgrq = string.Format("{0:D}",Start);
				Sgdw = ds.Tables[0].Rows[0]["Sgdw"].ToString();
				Jsdw = ds.Tables[0].Rows[0]["Jsdw"].ToString();
				DateTime EndDT = (DateTime)ds.Tables[0].Rows[0]["EndDT"];
				Jgrq = string.Format("{0:D}",EndDT);
				Sjmj = ds.Tables[0].Rows[0]["Lhsj_Zdmj"].ToString();
			}
		}

		#region Web 窗体设计器生成的代码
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
