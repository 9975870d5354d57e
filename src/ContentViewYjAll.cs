/*
 * A page that derives straight from System.Web.UI.Page rather than ContentBaseClass. Its Page_Load
 * has an empty body, and OnInit only subscribes that handler before calling base.OnInit, so none
 * of what the page renders comes from this class's code.
 */
using System;


namespace PelroRa
{
    /// <summary>
    /// ContentListOne 的摘要说明
    /// </summary>
    public class ContentViewYjAll : System.Web.UI.Page       
    {
       
        # region 页面装载
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion 页面装载

        #region 页面样式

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
