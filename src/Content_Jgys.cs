/*
 * Shows one record of the v_web_Jgys view, read through DBxmjj and chosen by the Id query value,
 * by copying its columns into display strings. Page_Load calls DataToPage on every request; the
 * strings are filled only when the lookup returns exactly one row and stay null otherwise.
 */
using System;
using System.Data;

namespace PelroRa
{
	public class Content_Jgys : ContentBaseClass
	{
		protected string Xmmc;
		protected string Xmdz;
		protected string Sgdw;
		protected string Lxr;
		protected string Ssdq;
		protected string Ldlb;
		protected string Yslx;
		protected string Jgrq;
		protected string Kgrq;
		protected string Jsdw;
		protected string Chldmj;
		protected string Sjldmj;
		protected string Yszdmj;
		protected string Ysldl;
  
		
		public Content_Jgys()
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
			
			// A missing Id becomes an empty string, and single quotes are doubled before the value
			// is placed in the query.
			string strSql = string.Format("select * from v_web_Jgys where id='{0}'",(Id ?? "").Replace("'", "''"));
			DataSet ds = DBxmjj.ExeSqlForDataSet(strSql, "v_web_Jgys");
			if(ds.Tables[0].Rows.Count == 1)
			{

				Xmmc = ds.Tables[0].Rows[0]["ProName"].ToString();
				Xmdz = ds.Tables[0].Rows[0]["Gcdz"].ToString();
				Sgdw = ds.Tables[0].Rows[0]["Sgdw"].ToString();
				Ssdq = ds.Tables[0].Rows[0]["Ssdq"].ToString();
				Ldlb = ds.Tables[0].Rows[0]["ldlb"].ToString();
				Yslx = ds.Tables[0].Rows[0]["Yslx"].ToString();
				// The direct casts need both date columns non-null, since a DBNull value throws;
				// the D format writes the long date pattern of the current culture.
				DateTime Lhkgrq = (DateTime)ds.Tables[0].Rows[0]["Lhkgrq"];
				DateTime Lhjgrq = (DateTime)ds.Tables[0].Rows[0]["Lhjgrq"];
				Kgrq = string.Format("{0:D}",Lhkgrq);
				Jgrq = string.Format("{0:D}",Lhjgrq);
				Jsdw = ds.Tables[0].Rows[0]["Jsdw"].ToString();
				Chldmj = ds.Tables[0].Rows[0]["Chldmj"].ToString();
				Sjldmj = ds.Tables[0].Rows[0]["Sjldmj"].ToString();
				Yszdmj = ds.Tables[0].Rows[0]["Yszdmj"].ToString();
				Ysldl = ds.Tables[0].Rows[0]["Ysldl"].ToString();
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
