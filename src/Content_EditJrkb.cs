/*
 * An editor for one record in the Contents table. With no CONTENTID it creates a new record; with
 * one it edits the stored record. Page_Load checks edit rights against the item's infoType. On the
 * first request it also fills the template, verifier and level lists and loads the stored record
 * into the form. Bt_Save_Click checks the title and body, copies the form's controls into a
 * DataRow, saves uploaded files under UploadPath, and passes the row to DB.Update together with
 * the SELECT that produced it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLWebControl;
using System.Security.Cryptography;
using Lion.Data.Library.HtmlEditor;
using System.Data.SqlClient;
using System.IO;

/// <summary>
/// ContentListOne 的摘要说明
/// </summary>
namespace PelroRa
{
    public class Content_EditJrkb : ContentBaseClass
    {
        protected System.Web.UI.WebControls.Button Bt_Save;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        /// <summary>
        /// Set from CONTENTID in Page_Load. Load runs before postback click events, so
        /// Bt_Save_Click always sees the value for this request. An empty value means a new record.
        /// </summary>
        private string contentID;
        protected System.Web.UI.WebControls.DropDownList DDL_Temp;
        protected System.Web.UI.WebControls.DropDownList DropDownList_info_admin;
        protected System.Web.UI.WebControls.DropDownList DropDownList_info_level;
        protected System.Web.UI.WebControls.LinkButton LinkButton_useTemplate;
        protected System.Web.UI.WebControls.TextBox TextBox_info_biaoti;
        protected System.Web.UI.WebControls.TextBox TextBox_info_fabushijian;
        protected System.Web.UI.WebControls.TextBox TextBox_info_from;
        protected System.Web.UI.WebControls.TextBox TextBox_info_index;
        protected System.Web.UI.WebControls.TextBox TextBox_info_jiezhishijian;
        protected System.Web.UI.WebControls.TextBox TextBox_info_typecode;
        protected System.Web.UI.WebControls.TextBox TextBox_info_typename;
        protected System.Web.UI.HtmlControls.HtmlInputFile inFile;
        protected HtmlEditor HtmlEditor1;
        protected System.Web.UI.WebControls.CompareValidator Comparevalidator2;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea txtHtm;
        protected System.Web.UI.WebControls.TextBox TextBox_info_zuozhe;
        

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal and turns null into "". For
        /// example, a'b becomes a''b.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void Bt_Save_Click(object sender, System.EventArgs e)
        {
            // The title and the body are both required. Each failure writes an alert script and
            // leaves the handler without touching the database.
            if (this.TextBox_info_biaoti.Text == "")
            {
                Response.Write("<script>alert(\"请输入信息标题！\");</script>");
            }
            else if (this.txtHtm.Value == "")
            {
                Response.Write("<script>alert(\"请输入内容\");</script>");
            }
            else
            {
                string strInfoType;
                DataSet m_ds = new DataSet();
                string SQLstr;

                if (contentID == "")
                {
                    // 'where 1=2' returns no rows but still gives the Contents columns. A blank
                    // row is added to that result for the new record, its info_status starts at 0,
                    // and its infotype comes from the current InfoType.
                    SQLstr = "select * from Contents where 1=2";
                    m_ds = DB.ExeSqlForDataSet(SQLstr, "Table");
                    m_ds.Tables[0].Rows.Add(m_ds.Tables[0].NewRow());
                    m_ds.Tables[0].Rows[0]["info_status"] = 0;
                    strInfoType = InfoType;
                }
                else
                {
                    SQLstr = "select * from Contents where ContentID = '" + EscapeSql(this.contentID) + "' ";
                    m_ds = DB.ExeSqlForDataSet(SQLstr, "Table");
                    // Row 0 is read without checking the row count, so a CONTENTID that matches no
                    // row throws here.
                    strInfoType = m_ds.Tables[0].Rows[0]["infotype"].ToString();
                }

               // Uses the title box's parent container as the source of control values. Columns
               // set further down overwrite anything this call put into the same fields.
               BLFunction2.SaveChildControlValuesToDR(this.TextBox_info_biaoti.Parent, m_ds.Tables[0].Rows[0]);

                // An empty publish date or end date defaults to today's short date string in the
                // server's culture.
                string fbsj = TextBox_info_fabushijian.Text;
                if (fbsj == "" || fbsj == null)
                    fbsj = System.DateTime.Now.ToShortDateString();


                string yxsj = TextBox_info_jiezhishijian.Text;
                if (yxsj == "" || yxsj == null)
                    yxsj = System.DateTime.Now.ToShortDateString();
                DataSet dsType = DB.ExeSqlForDataSet("select typename from d_infotype where infoType='" + EscapeSql(strInfoType) + "' ", "infoType");
                // Rows[0] is read without a check, so an infoType with no d_infotype row throws
                // before any file is saved.
                string infoTypeName = dsType.Tables["infoType"].Rows[0]["typename"].ToString();
                dsType.Dispose();
                //--开始upload文件
                HttpFileCollection postedFiles = HttpContext.Current.Request.Files;//将所有上传的文件暂存在一个POSTEDFILECOLLECTION实例中
                string imgPaths = "";//储存上传成功的文件路径
                // Every posted file with a non-empty name is checked, then saved. A disallowed
                // extension returns from the whole handler after CheckFileExt has written its
                // alert. Files saved earlier in the loop stay on disk, and the record is not
                // updated.
                for (int i = 0; i < postedFiles.Count; i++)
                {
                    HttpPostedFile postedFile = postedFiles[i];//从所有的文件中依次提取文件
                    string fileName = Path.GetFileName(postedFile.FileName);//依次获取文件的文件名
                    if (fileName != "")//保证文件名部位空
                    {
                        string sExt = Path.GetExtension(fileName);//获取文件扩展名
                        if (CheckFileExt(sExt) == false)//调用函数判断文件是否合乎要求
                            return;
                        string pathIni = System.Configuration.ConfigurationSettings.AppSettings["UploadPath"];//获取文件上传所在目录
                        DateTime nowTime = System.DateTime.Now;
                        // The time to the second, each part padded, then the size: 2024-01-12 03:04:05
                        // with 512 bytes gives "20240112030405512"; an equal name overwrites the earlier file.
                        string timeStamp = nowTime.ToString("yyyyMMddHHmmss") + postedFile.ContentLength.ToString();//设置上传文件路径的时间戳，去掉不合法字符
                        // UploadPath is joined to the name directly, so a setting without a
                        // trailing slash glues the timestamp onto the folder name. MapPath turns
                        // the virtual path into a physical path.
                        string savePath = pathIni + timeStamp + sExt;
                        postedFile.SaveAs(HttpContext.Current.Request.MapPath(savePath));//将文件保存到相关文件夹
                        // info_img keeps the virtual paths, as the other editor does, comma-separated.
                        imgPaths += (imgPaths == "" ? "" : ",") + savePath;//在一个字符串中储存所有上传成功的文件路径
                    }
                }

                m_ds.Tables[0].Rows[0]["info_fabushijian"] = fbsj;
                m_ds.Tables[0].Rows[0]["info_jiezhishijian"] = yxsj;
                
                m_ds.Tables[0].Rows[0]["info_neirong"] = this.txtHtm.Value;

                // The update time is stored as a date string only, with no time of day.
                // info_editor is the login name from the session.
                m_ds.Tables[0].Rows[0]["info_updatetime"] = System.DateTime.Now.ToShortDateString();
                m_ds.Tables[0].Rows[0]["infotype"] = strInfoType;
                m_ds.Tables[0].Rows[0]["info_editor"] = SessionLoginName;
                // info_img is written only when at least one file was saved, so an edit with no
                // upload keeps the earlier image list.
                if (imgPaths != "")
                    m_ds.Tables[0].Rows[0]["info_img"] = imgPaths;

                DB.Update(SQLstr, "Table", m_ds);
                //--
                m_ds.Dispose();
                // On success the script reloads the opener's document and closes the window, both
                // through parent.window.
                Response.Write("<script>alert(\"数据提交成功！\");parent.window.opener.document.location.reload();parent.window.close();</script>");
            }
        }

        /// <summary>
        /// Cuts the text up to and including the first dot. It then compares the rest, trimmed and
        /// upper-cased, with each comma-separated UploadExt entry. For example, ".JPG" becomes
        /// "JPG" and matches " jpg" in "gif, jpg". A mismatch writes an alert that lists the
        /// allowed types and returns false. A missing or empty UploadExt returns false with no
        /// alert, so every file is refused.
        /// </summary>
        private bool CheckFileExt(string sFileExt)//文件类型的验证，实际上是通过文件的扩展名进行判断的
        {
            string sTemp = sFileExt;
            if (sTemp.IndexOf(".") >= 0)
                sTemp = sTemp.Substring(sTemp.IndexOf(".") + 1, sTemp.Length - sTemp.IndexOf(".") - 1);
            //获取允许提交的文件类型的限制信息，这些信息放在appSettings中，方便维护
            string sAllowExt = System.Configuration.ConfigurationSettings.AppSettings["UploadExt"];
            if (sAllowExt != null && sAllowExt != "")
            {
                string[] aryAllowExt = sAllowExt.Split(char.Parse(","));//根据“，”拆分文件类型列表，注意要使用单引号，而不能用双引号
                bool isValid = false;//文件类型是否合法在初始化时放在false
                for (int i = 0; i < aryAllowExt.Length; i++)
                {
                    if (aryAllowExt[i].Trim().ToUpper() == sTemp.Trim().ToUpper())
                    {
                        isValid = true;
                        return true;
                    }
                }
                if (isValid == false)//非法类型做出相关提示
                    Response.Write("<script>alert('对不起，无法上传，目前支持的文件类型有：\"" + sAllowExt + "\"。');</script>");
            }
            return false;
        }

        /// <summary>
        /// Only rewrites the template link's client onclick. With no template chosen it shows an
        /// alert. Otherwise it shows a confirm, and answering no stops the link's postback.
        /// </summary>
        private void DDL_Temp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string templateID = this.DDL_Temp.SelectedValue;
            if (templateID == "")
                LinkButton_useTemplate.Attributes.Add("onclick", "javascript:window.alert('请选择一个模板！');");
            else
                LinkButton_useTemplate.Attributes.Add("onclick", "javascript:return window.confirm('请妥善保存已输入内容，套用所选模板，将覆盖当前编辑的内容，确定这样做吗?');");
        }

        /// <summary>
        /// Replaces the whole body with the chosen template's HTML-decoded content. An unknown
        /// template id throws when Rows[0] is read.
        /// </summary>
        private void LinkButton_useTemplate_Click(object sender, System.EventArgs e)
        {
            string templateID = this.DDL_Temp.SelectedValue;
            if (templateID != "")
            {
                DataSet m_dsTemplate = new DataSet();
                string templateSQL = "select templatecontent from template where templateid='" + EscapeSql(templateID) + "'";
                m_dsTemplate = DB.ExeSqlForDataSet(templateSQL, "Template");
                txtHtm.Value = Server.HtmlDecode(m_dsTemplate.Tables["Template"].Rows[0]["templatecontent"].ToString());//套用模板内容
                m_dsTemplate.Dispose();
            }
        }

        /// <summary>
        /// Rights are checked on every request, before any click handler runs. A new record is
        /// checked with GetUserRight("Edit") under the current InfoType. An existing record is
        /// checked against its own stored infoType. When the check fails, Response.End stops the
        /// request after the redirect script is written.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            contentID = BLFunction2.NullStringToEmpty(Request.QueryString["CONTENTID"]);
            string m_InfoType = string.Empty;
            if (contentID == "")//新增新闻
            {
                if (!GetUserRight("Edit"))//EDIT
                {
                    Response.Write("<script>alert(\"您没有此模块的编辑权限！\");location='../public/ErrorMsg.aspx';</script>");
                    Response.End();
                }
                else
                    m_InfoType = InfoType;
            }
            else
            {
                string SQLstr = "select * from contents where contentid='" + EscapeSql(this.contentID) + "'";
                DataSet dsContent = DB.ExeSqlForDataSet(SQLstr, "contentinfo");
                // An unknown CONTENTID has no row, so this read throws before the rights check.
                m_InfoType = dsContent.Tables["contentinfo"].Rows[0]["infoType"].ToString();
                if (!GetUserRight(m_InfoType, "Edit"))
                {
                    Response.Write("<script>alert(\"您没有此模块的编辑权限！\");location='../public/ErrorMsg.aspx';</script>");
                    Response.End();
                }
            }
            if (!Page.IsPostBack)
            {
                LinkButton_useTemplate.Attributes.Add("onclick", "javascript:window.alert('请选择一个模板！');");
                DataSet m_ds = new DataSet();
                string selSQL = "select templatename,templateid from template order by templateid asc";
                BLFunction2.LoadDropDownListItems(selSQL, DDL_Temp, DB);
                // Fills the admin list with users whose role has verify rights on the item's type:
                // the current InfoType for a new item, the stored one for an existing item.
                selSQL = "select loginName from UserInfo  where loginId in (select loginId from UserRoles as A,info_roleRights as B where A.RoleId=B.RoleId and infoType='" + EscapeSql(m_InfoType) + "'and right_verify=1)";
                BLFunction2.LoadDropDownListItems(selSQL, DropDownList_info_admin, DB);

                // When the type has no levels, the level list is hidden rather than shown empty.
                if (HasInfoLevel(m_InfoType))
                {
                    selSQL = "select levelcode from d_levelcode where infoType = '" + EscapeSql(m_InfoType) + "' order by levelcodeid";
                    BLFunction2.LoadDropDownListItems(selSQL, DropDownList_info_level, DB);
                }
                else
                    DropDownList_info_level.Visible = false;
                //有ContentID是修改
                if (contentID != "")
                {
                    selSQL = "Select * from Contents where Contentid='" + EscapeSql(contentID) + "' ";
                    m_ds = DB.ExeSqlForDataSet(selSQL, "Table");
                    // Fills the title box's container from the stored record. The body goes into
                    // txtHtm separately, because it is a text area rather than a control in that
                    // container.
                    BLFunction2.PutValuesToControls(m_ds, this.TextBox_info_biaoti.Parent);
                    txtHtm.Value = m_ds.Tables[0].Rows[0]["info_neirong"].ToString();
                }
                // Request["InfoType"] looks in the query string, the form, cookies and server
                // variables. A non-empty value pre-fills the type code box and the type name box,
                // each with a trailing comma.
                if (Request["InfoType"] != "" && Request["InfoType"] != null)
                {
                    this.TextBox_info_typecode.Text = Request["InfoType"] + ",";
                    this.TextBox_info_typename.Text = GetFieldValue("typename", "infotype", Request["InfoType"], "d_infotype") + ",";
                }
            }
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
            this.DDL_Temp.SelectedIndexChanged += new System.EventHandler(this.DDL_Temp_SelectedIndexChanged);
            this.LinkButton_useTemplate.Click += new System.EventHandler(this.LinkButton_useTemplate_Click);
            this.Bt_Save.Click += new System.EventHandler(this.Bt_Save_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
    }
}
