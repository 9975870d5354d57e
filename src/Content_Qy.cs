/*
 * Shows one record of the v_web_yxcbs view, read through DBCorp and chosen by the Id query value,
 * as display strings. DataToPage fills them only when exactly one row matches; otherwise they stay
 * null.
 */
using System;
using System.Data;

namespace PelroRa
{
	public class Content_Qy : ContentBaseClass
	{
		protected string Qyfl;
		protected string Qyxz;
		protected string Qymc;
		protected string Fr;
		protected string Xxdz;
		protected string Cz;
		protected string Lxr;
		protected string LxrDh;
		public Content_Qy()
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

			// A missing Id becomes an empty string, and single quotes are doubled before it is
			// placed in the query.
			string strSql = string.Format("select * from v_web_yxcbs where id='{0}'",(Id ?? "").Replace("'", "''"));
			DataSet ds = DBCorp.ExeSqlForDataSet(strSql, "v_web_yxcbs");
			if(ds.Tables[0].Rows.Count == 1)
			{

				// ToString turns a DBNull column into an empty string, so null columns need no
				// check here.
				Qyxz = ds.Tables[0].Rows[0]["qyxz"].ToString();
				Qyfl = ds.Tables[0].Rows[0]["qyfl"].ToString();
				Qymc = ds.Tables[0].Rows[0]["qymc"].ToString();
				Fr = ds.Tables[0].Rows[0]["frxm"].ToString();
				Xxdz = ds.Tables[0].Rows[0]["qyxxdz"].ToString();
				Cz = ds.Tables[0].Rows[0]["cz"].ToString();
				Lxr = ds.Tables[0].Rows[0]["lxr"].ToString();
				LxrDh = ds.Tables[0].Rows[0]["lxdh"].ToString();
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
