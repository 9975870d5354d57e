/*
 * An admin list of Contents records for one infoType, with department switching, search, delete
 * and bulk verification. On the first request Page_Load fills the department list and settles
 * InfoType. It then checks module rights, builds PrimarySQL, and shows grid columns and buttons
 * according to the verify and edit rights. The SQL that was bound most recently is kept in
 * ViewState under _QUERYSQL. That way a delete rebinds with the same filter that IB_Submit_Click
 * last stored there.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLWebControl;
using System.Security.Cryptography;
using SkySword.Web.UI;

/// <summary>
/// ContentListOne 的摘要说明
/// </summary>
namespace PelroRa
{
    public class Content_Jrkb : ContentBaseClass
    {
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

        /// <summary>
        /// Kept in ViewState so the base query survives postbacks. It reads as "" until it is set
        /// on the first request.
        /// </summary>
        public string PrimarySQL
        {
            get { return null == this.ViewState["_primarysql"] ? "" : this.ViewState["_primarysql"].ToString(); }
            set { this.ViewState["_primarysql"] = value; }
        }
        protected System.Web.UI.WebControls.TextBox TB_info_biaoti;
        protected System.Web.UI.WebControls.TextBox TB_info_from;
        protected System.Web.UI.WebControls.TextBox TB_News_DateB;
        protected System.Web.UI.WebControls.DropDownList ddl_Depts;
        protected System.Web.UI.WebControls.Label Label_Depts;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                DataSet ds;
                LoadDepts(out ds);
                BLFunction2.LoadDropDownListItemFromDS(ddl_Depts, ds);
                // With no InfoType, the first department is selected and becomes InfoType. An
                // empty department list throws at Items[0].
                if (InfoType == null || InfoType == "")
                {
                    ddl_Depts.Items[0].Selected = true;
                    InfoType=ddl_Depts.SelectedValue;
                }
                else
                {
                    string headname="";
                    // Only a type that starts with DEPT keeps the department picker. For example,
                    // "DEPT01" gives the head "DEPT" and is selected in the list. A type shorter
                    // than four characters gets an empty head, so the picker is hidden. A DEPT
                    // value that is not in the list gives index -1, which clears the selection.
                    if (InfoType.Length >= 4)
                        headname = InfoType.Substring(0, 4);
                    if (headname == "DEPT")
                        ddl_Depts.SelectedIndex = ddl_Depts.Items.IndexOf(ddl_Depts.Items.FindByValue(InfoType));
                    else
                    {
                        Label_Depts.Visible = false;
                        ddl_Depts.Visible = false;
                    }
                }
                CheckUserModuleRight();
                infoType = GetFieldValue("InfoType", "InfoType", InfoType, "info_roleRights");
                // The where clause ends with a space, so the search clauses in IB_Submit_Click can
                // be appended directly.
                PrimarySQL = "select ContentID,info_biaoti,info_fabushijian,info_status,info_level from contents where infoType = '" + (InfoType == null ? "" : InfoType.Replace("'", "''")) + "' ";
                // Everything starts hidden, and each right turns its own controls back on. A user
                // with both rights sees all of them, and Image_Add appears for either right.
                MyDataGrid.Columns[1].Visible = false;  //审批
                MyDataGrid.Columns[4].Visible = false;  //编辑
                MyDataGrid.Columns[5].Visible = false;  //删除
                Image_Add.Visible = false;
                BtnVerify.Visible = false;
                if (HasVerifyRight)
                {
                    MyDataGrid.Columns[1].Visible = true;  //审批
                    Image_Add.Visible = true;   //新增按钮
                    BtnVerify.Visible = true;   //审批更新按钮
                }
                if (this.HasEditRight)
                {
                    MyDataGrid.Columns[4].Visible = true;  //编辑
                    MyDataGrid.Columns[5].Visible = true;  //删除
                    Image_Add.Visible = true;   //新增按钮
                }
                // _QUERYSQL starts as the unfiltered query, so a delete before any search rebinds
                // the full list.
                this.ViewState.Add("_QUERYSQL", PrimarySQL);
                BindPowerDataGrid(this.PrimarySQL, this.MyDataGrid);
            }
        }

        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds one batch of UPDATE statements, one for each item in MyDataGrid.Items, and runs
        /// it with a single ExeSql call. A checked row gets status 1 with the session login and
        /// today's date. An unchecked row is reset to status 0 with admin and time set to NULL, so
        /// clearing a box un-verifies a record that was verified before. The record id comes from
        /// the text of cell 0.
        /// </summary>
        private void BtnVerify_Click(object sender, System.EventArgs e)
        {
            int count = this.MyDataGrid.Items.Count;
            if (count>0)
            {
                string sqlStr = "";
                for (int i = 0; i < count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox_Verify = (System.Web.UI.WebControls.CheckBox)this.MyDataGrid.Items[i].FindControl("CheckBox_Verify");
                    string info_id = this.MyDataGrid.Items[i].Cells[0].Text;
                    string verifytime = System.DateTime.Now.ToShortDateString();
                    if (CheckBox_Verify.Checked == true)
                        sqlStr = sqlStr + " update Contents set info_status = 1,info_Admin='"+EscapeSql(SessionLoginName)+"',info_VerifyTime='"+EscapeSql(verifytime)+"' where ContentID='" + EscapeSql(info_id) + "';";
                    else
                        sqlStr = sqlStr + " update Contents set info_status = 0,info_Admin= NULL ,info_VerifyTime=NULL where ContentID='" + EscapeSql(info_id) + "';";
                }
                DB.ExeSql(sqlStr);
                Response.Write("<script>alert(\"更新审核状态操作完成！\");</script>");    
            }
        }

        private void MyDataGrid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The id is taken from the text of cell 0, the same cell BtnVerify_Click reads.
            string ID = e.Item.Cells[0].Text;
            string sql = string.Format(" delete from Contents  where ContentID ='{0}'", EscapeSql(ID));
            DB.ExeSql(sql);
            // Rebinding with the stored query keeps the current search applied after the row is
            // gone.
            string QuerySql = System.Convert.ToString(ViewState["_QUERYSQL"]);
            this.BindPowerDataGrid(QuerySql, MyDataGrid);
        }

        private void MyDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Passes each bound item, together with column index 5 (the delete column), to
            // SetDataGridItemAttribute in the base class.
            this.SetDataGridItemAttribute(e, 5);
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        ///		设计器支持所需的方法 - 不要使用代码编辑器
        ///		修改此方法的内容。
        private void InitializeComponent()
        {
            this.ddl_Depts.SelectedIndexChanged += new System.EventHandler(this.ddl_Depts_SelectedIndexChanged);
            this.IB_Submit.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Submit_Click);
            this.MyDataGrid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.MyDataGrid_DeleteCommand);
            this.MyDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MyDataGrid_ItemDataBound);
            this.BtnVerify.Click += new System.EventHandler(this.BtnVerify_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }


        private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // PrimarySQL is restored from ViewState, so a postback can extend it without
            // rebuilding it. The combined SQL is saved for a later delete and then bound.
            string strSQL = PrimarySQL + BLFunction2.GetSearchClause(this.PlaceHolder1) + BLFunction2.GetSearchClause("info_fabushijian", TB_News_DateB, TB_News_DateE);
            this.ViewState.Add("_QUERYSQL", strSQL);
            this.BindPowerDataGrid(strSQL, MyDataGrid);
        }
        protected System.Web.UI.WebControls.TextBox TB_News_DateE;

        private void ddl_Depts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing the department does not rebind here. It loads Content_Admin2.aspx with the
            // chosen InfoType in the query string.
            string UrlStr = "Content_Admin2.aspx?InfoType=" + ddl_Depts.SelectedValue;
            Response.Redirect(UrlStr);
        }
    }
}
