/*
 * Loads one row of bl_jg..v_QcyjWsgs_list, chosen by the id query string parameter, into protected
 * string fields that the page markup can read. BindContent runs on every request, postback or not.
 * The fields stay null when no id is given or when the id does not match exactly one row.
 */
using System;
using System.Security.Cryptography;

namespace PelroRa
{
    /// <summary>
    /// ContentListOne 的摘要说明
    /// </summary>
	public class ContentViewQcyj : ContentBaseClass
	{
		protected System.Web.UI.WebControls.Label LMessage;
        protected string id;
        protected string xmmc;
        protected string xmtype;
        protected string jsdw;
        protected string jxlx;
        protected string jxmc;
        protected string sbdw;		
		protected System.Web.UI.HtmlControls.HtmlTable tlXmjl;
        protected string shrq;

		# region 页面装载
		private void Page_Load(object sender, System.EventArgs e)
		{			
			BindContent();
		}
        #endregion 页面装载

        # region
        void BindContent()
        {
            // If the id is absent, the value becomes "" and no query is run.
            string TempID = BLWebControl.BLFunction2.CheckNullToEmpty(Request.QueryString["id"]);
            if (TempID != "")
            {
                // The id is compared as a quoted string literal, with any single quotes doubled.
                string sql = string.Format("select * from bl_jg..v_QcyjWsgs_list where id='{0}'", TempID.Replace("'", "''"));
                System.Data.DataSet ds = DB.ExeSqlForDataSet(sql, "v_QcyjWsgs_list");
                // Only a result of exactly one row is used. Zero rows or duplicate ids leave every
                // field unset.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count == 1)
                {
                    this.xmmc = ds.Tables[0].Rows[0]["xmmc"].ToString();                    
                    // jsdw is filled from the jxdj column.
                    this.jsdw = ds.Tables[0].Rows[0]["jxdj"].ToString();

                    this.jxlx = ds.Tables[0].Rows[0]["jxlx"].ToString();
                    this.jxmc = ds.Tables[0].Rows[0]["jxmc"].ToString();
                    this.sbdw = ds.Tables[0].Rows[0]["sbqy"].ToString();
                    this.shrq = ds.Tables[0].Rows[0]["shrq"].ToString();
                }
            } 
        }
	    #endregion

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
	}
}
