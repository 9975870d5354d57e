/*
 * Builds the same fixed, date-windowed list as the v_web_YJALL page, but reads the
 * bl_jg..v_web_YJALL_bd view. Page_Load binds it through BindDataGrid on the first request only.
 */
using System;

using SkySword.Web.UI;

namespace PelroRa
{
    /// <summary>
    /// ContentListOne 的摘要说明
    /// </summary>
    public class ContentListYjgs_Bd : ContentBaseClass
    {

        protected System.Web.UI.WebControls.TextBox txtXmmc;
        protected System.Web.UI.WebControls.TextBox txtSbdw;
        protected System.Web.UI.WebControls.TextBox TB_News_DateB;
        protected System.Web.UI.WebControls.TextBox TB_News_DateE;
        protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;
        protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
        protected System.Web.UI.WebControls.ImageButton IB_Submit;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected System.Web.UI.WebControls.CheckBox CheckBox_Verify;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected string infoType;
        protected string infoView;
        protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
        protected System.Web.UI.HtmlControls.HtmlForm news;
       

        private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            this.BindDataGrid();
        }

        private void BindDataGrid()
        {
            // Both ends of the window are inclusive. A row with gsrq today gives 0 and a row three
            // days ahead gives 3, and both appear. A row four days ahead gives 4 and is left out.
            // Any NULL or other jxmc that is not the one named value falls into the else label.
            // Output is ordered by id descending.
            string TempSQL = "select id,xmmc,shrq,[type],case jxmc when '类似业绩' then '未获奖' else '获奖' end as jxmc from bl_jg..v_web_YJALL_bd where DATEDIFF(day,getdate(),gsrq) >=0 and  DATEDIFF(day,getdate(),gsrq) <=3 order by id desc";

            this.BindPowerDataGrid(TempSQL, this.MyDataGrid);
        }



        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.IsPostBack)
            {
                BindDataGrid();
            }
        }

        /// <summary>
        /// The handler must be attached before base.OnInit triggers the page's Load event, so
        /// InitializeComponent is called first.
        /// </summary>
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
