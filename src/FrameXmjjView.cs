/*
 * Looks up the v_browser row whose 图审编号 equals the ID query parameter, through DBxmjj rather than
 * DB, and copies that column into Tsbh.
 */
namespace PelroRa
{
	using System;
	using System.Data;
	using BLWebControl;

	/// <summary>
	/// Summary description for FrameXmjjView.
	/// </summary>
	public class FrameXmjjView : PelroRa.ContentBaseClass
	{
		/// <summary>
		/// All display fields start as empty strings; Page_Load fills only Tsbh, so the rest stay
		/// empty.
		/// </summary>
		protected string Tsbh="";

		protected string Xmmc="";
		protected string Jsdw="";
		protected string Dtgs="";
		protected string Zgd="";
		protected string Cs="";
		protected string Cdlb="";
		protected string Kzdj="";
		protected string Jgtx="";
		protected string Rfdj="";
		protected string Kcdw="";
		protected string Kczzdj="";
		protected string Sjdw="";
		protected string Sjzzdj="";
		protected string Jbr="";
		protected string Hfrq="";
		protected string Cndh="";
		protected string Xmdz="";
		protected string Jzlb="";
		protected string Jzmj="";
		protected string Kd="";
		protected string Nhdj="";
		protected string Hzwxxlb="";
		protected string Fhdj="";
		protected string Jclx="";
		protected string Aqdj="";
		protected string Zcjzs="";
		protected string Zcjgs="";
		protected string Ssrq="";
		protected string Fshfrq="";
		protected string Bz="";

		private void Page_Load(object sender, System.EventArgs e)
		{
			string ID=Request.QueryString["ID"];
			// A present ID has its single quotes doubled; a missing ID concatenates as empty text,
			// so the query still runs.
			if (ID != null)
				ID = ID.Replace("'","''");
			DataSet ds=DBxmjj.ExeSqlForDataSet("select * from v_browser where 图审编号 = '"+ID+"'","v_browser");
			// Only when a row matches is Tsbh set, from the first row; otherwise it keeps its
			// empty value.
			if (ds.Tables[0].Rows.Count > 0)
				Tsbh=ds.Tables[0].Rows[0]["图审编号"].ToString();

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
