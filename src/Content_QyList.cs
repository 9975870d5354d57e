/*
 * Lists v_web_yxcbs rows whose qymc contains the search text, bound through BindCorpDataGrid. The
 * search text is kept in Session under strWhere, the same key Content_JgysList and
 * Content_SgxkList use; the first request resets it to empty and the search button replaces it
 * with the trimmed box text. Postbacks other than the search do not rebind in Page_Load.
 */
namespace PelroRa {
    using BLWebControl;
    using System;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Content_QyList : ContentBaseClass {

        protected System.Web.UI.WebControls.CheckBox CheckBox_Verify;

        protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;

        protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.UI.WebControls.ImageButton IB_Submit;

        protected string infoType;

        protected string infoView;

        protected SkySword.Web.UI.PowerDataGrid MyDataGrid;

        protected System.Web.UI.HtmlControls.HtmlForm news;

        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

        protected System.Web.UI.WebControls.TextBox TB_info_Product;

        protected System.Web.UI.WebControls.TextBox TB_info_from;

        protected System.Web.UI.WebControls.TextBox TB_News_DateB;

        protected System.Web.UI.WebControls.TextBox TB_News_DateE;

        public Content_QyList() {
        }

        private void Page_Load(object sender, System.EventArgs e) {
            // 在此处放置用户代码以初始化页面
            if ((this.Page.IsPostBack == false)) {
                // Resetting on first load stops a search left over from another list page sharing
                // this session key from filtering this one.
                Session["strWhere"] = "";
                this.BindDataGrid();
            }
        }

        private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            Session["strWhere"] = TB_info_Product.Text.Trim();
            this.BindDataGrid();
        }

        private void BindDataGrid() {
            // Quotes are doubled, so a'b stays inside the literal as a''b; empty text yields like
            // '%%' and lists every row with a non-null qymc.
            string sql = string.Format("select * from v_web_yxcbs where qymc like '%{0}%'", Convert.ToString(Session["strWhere"]).Replace("'", "''"));
            MyDataGrid.Columns[0].Visible = false;
            // A null RequestLevelCode also differs from string.Empty, so it shows column 0 too.
            if ((this.RequestLevelCode != string.Empty)) {
                MyDataGrid.Columns[0].Visible = true;
            }
            this.BindCorpDataGrid(sql, MyDataGrid);
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e) {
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
        private void InitializeComponent() {
            this.IB_Submit.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Submit_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
