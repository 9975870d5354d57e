/*
 * Administers content rows of one info type: lists, filters and deletes them and sets their
 * verified flag. The first request loads departments, resolves the info type, stores the base
 * query in PrimarySQL and sets column and button visibility from the verify and edit rights.
 * PrimarySQL and _QUERYSQL sit in ViewState, so on a postback the search handler extends the base
 * query and the delete handler rebinds with the last bound query.
 */
namespace PelroRa {
    using BLWebControl;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    public class Content_SLGG : ContentBaseClass {

        protected System.Web.UI.WebControls.Button BtnVerify;

        protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;

        protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.UI.WebControls.ImageButton IB_Submit;

        protected System.Web.UI.WebControls.Image Image_Add;

        protected string infoType;

        protected System.Web.UI.WebControls.Label Label_Admin;

        protected System.Web.UI.WebControls.Label lblCurrentIndex;

        protected System.Web.UI.WebControls.Label lblPageCount;

        protected SkySword.Web.UI.PowerDataGrid MyDataGrid;

        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

        protected string _primarysql;

        protected System.Web.UI.WebControls.TextBox TB_info_biaoti;

        protected System.Web.UI.WebControls.TextBox TB_info_from;

        protected System.Web.UI.WebControls.TextBox TB_News_DateB;

        protected System.Web.UI.WebControls.DropDownList ddl_Depts;

        protected System.Web.UI.WebControls.Label Label_Depts;

        protected System.Web.UI.WebControls.TextBox TB_News_DateE;

        /// <summary>
        /// Backed by ViewState, not the _primarysql field, so the base query built on first load
        /// survives postbacks; when unset it reads as an empty string.
        /// </summary>
        public string PrimarySQL {
            get {
                if ((this.ViewState["_primarysql"] == null)) {
                    return "";
                }
                return this.ViewState["_primarysql"].ToString();
            }
            set {
                this.ViewState["_primarysql"] = value;
            }
        }

        public Content_SLGG() {
        }

        private void Page_Load(object sender, System.EventArgs e) {
            // 在此处放置用户代码以初始化页面
            if ((this.Page.IsPostBack == false)) {
                DataSet DepartMent;
                this.LoadDepts(out DepartMent);
                BLFunction2.LoadDropDownListItemFromDS(this.ddl_Depts, DepartMent);
                // Without an info type the first department is selected and becomes the info type,
                // so the department list must then hold at least one item.
                if (((this.InfoType == null) 
                            || (this.InfoType == ""))) {
                    this.ddl_Depts.Items[0].Selected = true;
                    this.InfoType = this.ddl_Depts.SelectedValue;
                }
                else {
                    string headname = "";
                    // Shorter values keep headname empty and so hide the department selector; a
                    // value starting with DEPT selects the matching item, and IndexOf gives -1
                    // when none matches.
                    if ((this.InfoType.Length >= 4)) {
                        headname = this.InfoType.Substring(0, 4);
                    }
                    if ((headname == "DEPT")) {
                        this.ddl_Depts.SelectedIndex = this.ddl_Depts.Items.IndexOf(this.ddl_Depts.Items.FindByValue(this.InfoType));
                    }
                    else {
                        this.Label_Depts.Visible = false;
                        this.ddl_Depts.Visible = false;
                    }
                }
                this.CheckUserModuleRight();
                // The lowercase field receives a value looked up through info_roleRights; the base
                // query below is built from the InfoType property instead.
                this.infoType = this.GetFieldValue("InfoType", "InfoType", this.InfoType, "info_roleRights");
                this.PrimarySQL = "select ContentID,info_biaoti,info_fabushijian,info_status,info_level from contents where infoType = '" +
                    (this.InfoType ?? "").Replace("'", "''") + "' ";
                // Everything starts hidden; verify right reveals column 1, the add image and the
                // verify button, while edit right reveals column 4 and the add image but leaves
                // column 5 hidden.
                this.MyDataGrid.Columns[1].Visible = false;
                this.MyDataGrid.Columns[4].Visible = false;
                this.MyDataGrid.Columns[5].Visible = false;
                this.Image_Add.Visible = false;
                this.BtnVerify.Visible = false;
                if (this.HasVerifyRight) {
                    this.MyDataGrid.Columns[1].Visible = true;
                    this.Image_Add.Visible = true;
                    this.BtnVerify.Visible = true;
                }
                if (this.HasEditRight) {
                    this.MyDataGrid.Columns[4].Visible = true;
                    this.MyDataGrid.Columns[5].Visible = false;
                    this.Image_Add.Visible = true;
                }
                // Storing the base query as the current query lets a delete made before any search
                // rebind the unfiltered list.
                this.ViewState.Add("_QUERYSQL", this.PrimarySQL);
                this.BindPowerDataGrid(this.PrimarySQL, this.MyDataGrid);
            }
        }

        private void BtnVerify_Click(object sender, System.EventArgs e) {
            int NewsAmount = this.MyDataGrid.Items.Count;
            // With no grid rows nothing is executed and no alert is written.
            if ((NewsAmount > 0)) {
                string sqlStr = "";
                // One update per row goes into a single batch sent in one call; with three rows
                // and only the first checked, the batch holds one status-1 update stamped with the
                // login name and short date, and two status-0 updates clearing those fields. Each
                // row needs a CheckBox_Verify control and its ContentID in cell 0.
                for (int i = 0; (i < NewsAmount); i++) {
                    CheckBox box = (CheckBox)this.MyDataGrid.Items[i].FindControl("CheckBox_Verify");
                    string ID = this.MyDataGrid.Items[i].Cells[0].Text.Replace("'", "''");
                    string VerifyTime = System.DateTime.Now.ToShortDateString();
                    if (box.Checked) {
                        //将字段更新为已审核
                        sqlStr = sqlStr + " update Contents set info_status = 1,info_Admin='" + (this.SessionLoginName ?? "").Replace("'", "''") 
                                        + "',info_VerifyTime='" + VerifyTime 
                                        + "' where ContentID='" + ID 
                                        + "';";
                    }
                    else {
                        //将字段更新为未审核
                        sqlStr = sqlStr + " update Contents set info_status = 0,info_Admin= NULL ,info_VerifyTime=NULL where ContentID='" +
                                        ID + "';";
                    }
                }
                DB.ExeSql(sqlStr);
                Response.Write("<script>alert(\"更新审核状态操作完成！\");</script>");
            }
        }

        private void MyDataGrid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
            string ContentID = e.Item.Cells[0].Text;
            string strSql = string.Format(" delete from Contents  where ContentID ='{0}'", ContentID.Replace("'", "''"));
            DB.ExeSql(strSql);
            // Reusing the last bound query keeps the current search filter after the delete.
            string query = Convert.ToString(this.ViewState["_QUERYSQL"]);
            this.BindPowerDataGrid(query, this.MyDataGrid);
        }

        private void MyDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
            this.SetDataGridItemAttribute(e, 5);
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
            this.ddl_Depts.SelectedIndexChanged += new System.EventHandler(this.ddl_Depts_SelectedIndexChanged);
            this.IB_Submit.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Submit_Click);
            this.MyDataGrid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.MyDataGrid_DeleteCommand);
            this.MyDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MyDataGrid_ItemDataBound);
            this.BtnVerify.Click += new System.EventHandler(this.BtnVerify_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            // Filters are appended to the base query, not to the previous search, so each search
            // starts from the full list for the info type.
            string strWhere = (this.PrimarySQL + (BLWebControl.BLFunction2.GetSearchClause(this.PlaceHolder1) 
                        + BLWebControl.BLFunction2.GetSearchClause("info_fabushijian", this.TB_News_DateB, this.TB_News_DateE)));
            this.ViewState.Add("_QUERYSQL", strWhere);
            this.BindPowerDataGrid(strWhere, this.MyDataGrid);
        }

        private void ddl_Depts_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The redirect goes to Content_Admin2.aspx rather than this page, with the department
            // value as InfoType.
            string strPath = "Content_Admin2.aspx?InfoType=" + this.ddl_Depts.SelectedValue;
            Response.Redirect(strPath);
        }
    }
}
