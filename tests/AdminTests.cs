/*
 * Drives the site through a Browser that gets pages and posts forms. Each test checks both the
 * rendered HTML and database rows read through site.Sql, which joins column values with "|".
 * SignIn seeds a user whose password equals the name and logs in through the real login page, and
 * Add saves an item through the SLGG editor. VerifyAsShenhe and EditKeepsTheVerifier check that
 * the verifier recorded by a second user survives a later edit. All tests in the "site" collection
 * share one Site, so the seeding SQL uses "insert or ignore" and "not in" guards to avoid
 * duplicate users and roles.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace PelroRa.Tests;

/// <summary>Sign-in, the content admin lists, the two content editors and the message admin.</summary>
[Collection("site")]
public class AdminTests(Site site)
{
	/// <summary>
	/// An image button's click reaches the server as its .x and .y fields, so appending these runs
	/// the search.
	/// </summary>
	static readonly (string, string)[] Search = [("IB_Submit.x", "1"), ("IB_Submit.y", "1")];
	/// <summary>
	/// The upload payload; stored files are compared byte for byte with it.
	/// </summary>
	static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

	Browser SignIn(string name)
	{
		// "insert or ignore" lets several tests sign in with the same name. The password is the
		// name itself.
		site.Sql("DB", $"insert or ignore into UserInfo (loginName, password) values ('{name}', '{name}')");
		var browser = new Browser(site);
		browser.Get("public/Login.aspx");
		browser.Post(("txtLoginName", name), ("txtPassword", name), ("btnLogin", "登录"));
		// Login shows 登录成功 only when no ReturnUrl is given, so seeing it confirms the session was
		// set.
		Assert.Contains("登录成功", browser.Html);
		return browser;
	}

	void Add(Browser admin, string type, string title)
	{
		admin.Get($"Content/ContentEdit_SLgg.aspx?InfoType={type}");
		// HtmlEditor1 carries the body, and the title is how later steps find the row.
		admin.Post(("TextBox_info_biaoti", title), ("HtmlEditor1", "<p>" + title + "</p>"), ("Bt_Save", "保存"));
		Assert.Contains("alert(\"数据提交成功！\")", admin.Html);
	}

	/// <summary>
	/// Returns "" when no row has the title; the delete checks rely on this.
	/// </summary>
	string Id(string title) => site.Sql("DB", $"select ContentID from Contents where info_biaoti='{title}'");

	/// <summary>
	/// Takes the first table row whose HTML contains the title. First throws if no row does, which
	/// fails the test.
	/// </summary>
	static string Row(string html, string title) => Regex.Matches(html, "<tr.*?</tr>", RegexOptions.Singleline).First(m => m.Value.Contains(title)).Value;

	/// <summary>
	/// The checkbox's generated name differs from row to row, so it is read from the row instead of
	/// being built.
	/// </summary>
	static string Box(string html, string title) => Regex.Match(Row(html, title), "name=\"([^\"]*CheckBox_Verify)\"").Groups[1].Value;

	/// <summary>A second verifier, shenhe, ticks the item's box in the list at this path.</summary>
	void VerifyAsShenhe(string path, string title)
	{
		var shenhe = SignIn("shenhe");
		// Role 2 is granted only when shenhe has no role yet, so repeated calls do not stack
		// roles.
		site.Sql("DB", "insert into UserRoles select loginId, 2 from UserInfo where loginName='shenhe' and loginId not in (select loginId from UserRoles)");
		shenhe.Get(path);
		// Ticking the box and posting BtnVerify sets info_status to 1 and stores the verifying
		// login in info_Admin.
		shenhe.Post((Box(shenhe.Html, title), "on"), ("BtnVerify", "更新审核状态"));
		Assert.Equal("1|shenhe", site.Sql("DB", $"select info_status, info_Admin from Contents where info_biaoti='{title}'"));
	}

	/// <summary>As admin, opens the row's 编辑 link of a list (through the bid-opening frame), and saves a new title.</summary>
	void EditKeepsTheVerifier(string listHtml, string title)
	{
		string id = Id(title);
		var admin = SignIn("admin");
		// The href is HTML-decoded, because an encoded &amp; would otherwise reach the server
		// literally.
		admin.Get("Content/" + WebUtility.HtmlDecode(Regex.Match(Row(listHtml, title), "<a href=['\"]([^'\"]*)['\"] target=\"_blank\">编辑</a>").Groups[1].Value));
		var frame = Regex.Match(admin.Html, "<frame [^>]*src=\"([^\"]*)\"");
		// The bid-opening edit link opens a frameset, so the test follows the frame's src to reach
		// the form; other editors render the form directly.
		if (frame.Success)
			admin.Get("Content/" + frame.Groups[1].Value);
		// The verifier dropdown must preselect shenhe, and saving a new title must leave
		// info_Admin unchanged.
		Assert.Contains("<option selected=\"selected\" value=\"shenhe\">shenhe</option>", admin.Html);
		admin.Post(("TextBox_info_biaoti", title + "（改）"), ("Bt_Save", "保存"));
		Assert.Equal(title + "（改）|shenhe", site.Sql("DB", $"select info_biaoti, info_Admin from Contents where ContentID={id}"));
	}

	static string Nodes(string html) =>
		string.Join(",", Regex.Matches(Regex.Match(html, "<select name=\"drpNode\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]* value=\"([^\"]*)\"").Select(m => m.Groups[1].Value));

	[Fact]
	public void SignInChecksThePasswordAndReturnsToThePage()
	{
		var visitor = new Browser(site);
		// A visitor without a session counts as guest, who lacks edit and verify rights here, so
		// the admin list answers with the alert script.
		Assert.Contains("alert(\"您没有此模块的管理权限！\");location='../public/ErrorMsg.aspx'", visitor.Get("Content/Content_Admin2.aspx?InfoType=XWDT"));
		Assert.Contains("href=\"Login.aspx\"", visitor.Get("public/ErrorMsg.aspx"));
		// ReturnUrl is URL-encoded, and after a good login the browser must land on the decoded
		// path and query.
		visitor.Get("public/Login.aspx?ReturnUrl=%2FContent%2FContent_Admin2.aspx%3FInfoType%3DXWDT");
		visitor.Post(("txtLoginName", "admin"), ("txtPassword", "wrong"), ("btnLogin", "登录"));
		Assert.Contains("用户名或密码错误！", visitor.Html);
		// guest with an empty password is refused as well.
		visitor.Post(("txtLoginName", "guest"), ("txtPassword", ""), ("btnLogin", "登录"));
		Assert.Contains("用户名或密码错误！", visitor.Html);
		visitor.Post(("txtLoginName", "admin"), ("txtPassword", "admin"), ("btnLogin", "登录"));
		Assert.Equal("/Content/Content_Admin2.aspx?InfoType=XWDT", visitor.Url.PathAndQuery);
		// Because BtnVerify is rendered, admin holds the verify right.
		Assert.Contains("id=\"BtnVerify\"", visitor.Html);
	}

	[Fact]
	public void ContentAdminVerifiesSearchesDeletesAndSwitchesType()
	{
		var admin = SignIn("admin");
		Add(admin, "XWDT", "管理测试甲");
		Add(admin, "XWDT", "管理测试乙");
		admin.Get("Content/Content_Admin2.aspx?InfoType=XWDT");
		Assert.Contains("window.open('ContentEdit_SLgg.aspx?InfoType=XWDT')", admin.Html);
		Assert.DoesNotContain("ddl_Depts", admin.Html);
		admin.Post((Box(admin.Html, "管理测试甲"), "on"), ("BtnVerify", "更新审核状态"));
		Assert.Contains("alert(\"更新审核状态操作完成！\")", admin.Html);
		Assert.Equal("1|admin", site.Sql("DB", "select info_status, info_Admin from Contents where info_biaoti='管理测试甲'"));
		// The unticked item stays at status 0 with an empty verifier, and the public list shows
		// the verified item but not this one.
		Assert.Equal("0|", site.Sql("DB", "select info_status, info_Admin from Contents where info_biaoti='管理测试乙'"));
		string list = new Browser(site).Get("Content/Content_List4.aspx?InfoType=XWDT");
		Assert.Contains("管理测试甲", list);
		Assert.DoesNotContain("管理测试乙", list);
		VerifyAsShenhe("Content/Content_Admin2.aspx?InfoType=XWDT", "管理测试甲");
		EditKeepsTheVerifier(admin.Html, "管理测试甲");

		// TB_info_biaoti feeds GetSearchClause, so "测试乙" becomes a like filter on info_biaoti.
		admin.Post([("TB_info_biaoti", "测试乙"), .. Search]);
		Assert.Contains("管理测试乙", admin.Html);
		Assert.DoesNotContain("管理测试甲", admin.Html);
		Assert.Contains("return confirm(", admin.Html);
		// The delete control in the row needs a confirm prompt on the client; the test posts back
		// directly.
		admin.PostBackInRow("管理测试乙", "删除");
		Assert.DoesNotContain("管理测试", admin.Html);
		Assert.Equal("", Id("管理测试乙"));
		// With both bounds set to today, the item added today still matches. An old two-day range
		// then matches nothing.
		admin.Post([("TB_info_biaoti", ""), ("TB_News_DateB", DateTime.Today.ToString("yyyy-MM-dd")), ("TB_News_DateE", DateTime.Today.ToString("yyyy-MM-dd")), .. Search]);
		Assert.Contains("管理测试甲", admin.Html);
		admin.Post([("TB_News_DateB", "2000-01-01"), ("TB_News_DateE", "2000-01-02"), .. Search]);
		Assert.DoesNotContain("管理测试甲", admin.Html);

		admin.Get("Content/Content_Admin2.aspx");
		// Without an InfoType, the page preselects DEPT_BGS in the department list.
		Assert.Matches("<option selected=\"selected\" value=\"DEPT_BGS\">", admin.Html);
		// Posting __EVENTTARGET stands for an auto-postback from ddl_Depts. The page redirects
		// with the chosen department as InfoType.
		admin.Post(("__EVENTTARGET", "ddl_Depts"), ("ddl_Depts", "DEPT_JGK"));
		Assert.Equal("/Content/Content_Admin2.aspx?InfoType=DEPT_JGK", admin.Url.PathAndQuery);
		admin.Post(("__EVENTTARGET", "drpNode"), ("drpNode", "SLGG"));
		// The node switch lands on an upper-case INFOTYPE key, so only the query string is
		// compared.
		Assert.Equal("?INFOTYPE=SLGG", admin.Url.Query);
		Assert.Contains("window.open('ContentEdit_SLgg.aspx?InfoType=SLGG')", admin.Html);

		// clerk holds no role rights, so the admin list refuses it.
		Assert.Contains("alert(\"您没有此模块的管理权限！\")", SignIn("clerk").Get("Content/Content_Admin2.aspx?InfoType=XWDT"));
	}

	[Fact]
	public void AdminColumnsAndNodesFollowTheUsersRights()
	{
		// editor gets only the edit right on XWDT through role 3. verifier gets only the verify
		// right on XWDT and SLGG through role 4.
		site.Sql("DB", "insert into UserInfo (loginName, password) values ('editor', 'editor'), ('verifier', 'verifier');"
			+ "insert into UserRoles select loginId, 3 from UserInfo where loginName='editor'; insert into UserRoles select loginId, 4 from UserInfo where loginName='verifier';"
			+ "insert into info_roleRights (RoleId, InfoType, right_edit) values (3, 'XWDT', 1); insert into info_roleRights (RoleId, InfoType, right_verify) values (4, 'XWDT', 1), (4, 'SLGG', 1)");
		string html = SignIn("editor").Get("Content/Content_Admin2.aspx?InfoType=XWDT");
		// The edit right shows the 编辑 and 删除 columns but no verify column or button, and drpNode
		// lists only the types the user has some right on.
		Assert.Contains("<td>编辑</td><td>删除</td>", html);
		Assert.DoesNotContain("<td>审核</td>", html);
		Assert.DoesNotContain("BtnVerify", html);
		Assert.Equal("XWDT", Nodes(html));
		html = SignIn("verifier").Get("Content/Content_Admin2.aspx?InfoType=XWDT");
		Assert.Contains("<td>审核</td>", html);
		Assert.Contains("id=\"BtnVerify\"", html);
		Assert.DoesNotContain("<td>删除</td>", html);
		// Nodes are ordered by infotype, which is why SLGG comes before XWDT.
		Assert.Equal("SLGG,XWDT", Nodes(html));
	}

	[Fact]
	public void SlggAndJrkbAdminsKeepTheirOwnColumnsAndEditors()
	{
		var admin = SignIn("admin");
		Add(admin, "SLGG", "受理公告管理");
		admin.Get("Content/Content_SLGG.aspx?InfoType=SLGG");
		// The SLGG list has no delete column, even for admin.
		Assert.DoesNotContain("<td>删除</td>", admin.Html);
		VerifyAsShenhe("Content/Content_SLGG.aspx?InfoType=SLGG", "受理公告管理");
		EditKeepsTheVerifier(admin.Html, "受理公告管理");
		// The department switch on Content_SLGG leads to Content_Admin2, not back to itself.
		admin.Get("Content/Content_SLGG.aspx");
		admin.Post(("__EVENTTARGET", "ddl_Depts"), ("ddl_Depts", "DEPT_JGK"));
		Assert.Equal("/Content/Content_Admin2.aspx?InfoType=DEPT_JGK", admin.Url.PathAndQuery);

		Add(admin, "JRKB", "开标管理");
		admin.Get("Content/Content_Jrkb.aspx?InfoType=JRKB");
		// New bid-opening items open in the framed editor.
		Assert.Contains("window.open('EditJrkbFrame.aspx?InfoType=JRKB')", admin.Html);
		VerifyAsShenhe("Content/Content_Jrkb.aspx?InfoType=JRKB", "开标管理");
		EditKeepsTheVerifier(admin.Html, "开标管理");
		admin.PostBackInRow("开标管理", "删除");
		Assert.DoesNotContain("开标管理", admin.Html);
		Assert.Contains("alert(\"您没有此模块的管理权限！\")", SignIn("clerk").Get("Content/Content_Jrkb.aspx?InfoType=JRKB"));
	}

	[Fact]
	public void TheEditorAddsAndEditsItemsWithTemplatesLevelsAndImages()
	{
		// The template body is stored HTML-encoded. d_levelcode gives SLGG two levels, which fill
		// the level dropdown.
		site.Sql("DB", "insert into template (templatename, templatecontent) values ('受理模板', '&lt;p&gt;受理须知&lt;/p&gt;'); insert into d_levelcode (infoType, levelcode) values ('SLGG', '公开'), ('SLGG', '内部')");
		var admin = SignIn("admin");
		admin.Get("Content/ContentEdit_SLgg.aspx?InfoType=SLGG");
		// A new SLGG item prefills the type code and type name, each with a trailing comma.
		Assert.Contains("value=\"SLGG,\" name=\"TextBox_info_typecode\"", admin.Html);
		Assert.Contains("value=\"受理公告,\" name=\"TextBox_info_typename\"", admin.Html);
		Assert.Contains("<option value=\"内部\">内部</option>", admin.Html);
		Assert.Contains("<option value=\"admin\">admin</option>", admin.Html);
		string template = site.Sql("DB", "select templateid from template where templatename='受理模板'");
		// Choosing a template and then clicking LinkButton_useTemplate loads its stored text into
		// the editor textarea.
		admin.Post(("__EVENTTARGET", "DDL_Temp"), ("DDL_Temp", template));
		admin.Post(("__EVENTTARGET", "LinkButton_useTemplate"));
		Assert.Contains("&lt;p&gt;受理须知&lt;/p&gt;</textarea>", admin.Html);
		admin.Post(("TextBox_info_biaoti", ""), ("Bt_Save", "保存"));
		Assert.Contains("alert(\"请输入信息标题！\")", admin.Html);

		// An .exe upload is refused with a message. A .gif is accepted and kept for the following
		// save.
		admin.Post(("inFile", "run.exe", Gif), ("Button1", "上传"));
		Assert.Contains("对不起，无法上传", admin.Html);
		admin.Post(("inFile", "photo.gif", Gif), ("Button1", "上传"));
		Assert.DoesNotContain("无法上传", admin.Html);
		admin.Post(("TextBox_info_biaoti", "受理须知公告"), ("DropDownList_info_level", "内部"), ("Bt_Save", "保存"));
		Assert.Contains("alert(\"数据提交成功！\")", admin.Html);
		string today = DateTime.Today.ToString("yyyy-MM-dd");
		string[] row = site.Sql("DB", "select infotype, info_typecode, info_typename, info_neirong, info_level, info_status, info_editor, info_fabushijian, info_jiezhishijian, info_img from Contents where info_biaoti='受理须知公告'").Split('|');
		// The publish and end dates default to today, the status to 0, and the editor to the
		// signed-in login.
		Assert.Equal(["SLGG", "SLGG,", "受理公告,", "<p>受理须知</p>", "内部", "0", "admin", today, today], row[..9]);
		// Stored image paths are ~/UploadFiles/ plus a numeric name that keeps the upload's
		// extension.
		string image = Regex.Match(row[9], "^~/UploadFiles/([0-9]+\\.gif)$").Groups[1].Value;
		Assert.Equal(Gif, File.ReadAllBytes(Path.Combine(site.Dir, "UploadFiles", image)));

		string id = Id("受理须知公告");
		admin.Get("Content/ContentEdit_SLgg.aspx?CONTENTID=" + id);
		Assert.Contains("value=\"受理须知公告\" name=\"TextBox_info_biaoti\"", admin.Html);
		// On reload, the image preview uses a path relative to the Content folder.
		Assert.Contains($"<img id=\"UploadImg\" src=\"../UploadFiles/{image}\"", admin.Html);
		// Uploading a .png while editing replaces the image, and the typed publish date is saved.
		admin.Post(("inFile", "plan.png", Gif), ("TextBox_info_biaoti", "受理须知（修订）"), ("TextBox_info_fabushijian", "2025-02-03"), ("Bt_Save", "保存"));
		row = site.Sql("DB", $"select info_biaoti, infotype, info_fabushijian, info_img from Contents where ContentID={id}").Split('|');
		Assert.Equal(["受理须知（修订）", "SLGG", "2025-02-03"], row[..3]);
		Assert.Equal(Gif, File.ReadAllBytes(Path.Combine(site.Dir, "UploadFiles", Regex.Match(row[3], "^~/UploadFiles/([0-9]+\\.png)$").Groups[1].Value)));

		Assert.Contains("alert(\"您没有此模块的编辑权限！\")", SignIn("clerk").Get("Content/ContentEdit_SLgg.aspx?InfoType=SLGG"));
	}

	[Fact]
	public void TheBidOpeningEditorSavesItsBodyAndFiles()
	{
		var admin = SignIn("admin");
		Assert.Contains("src=\"Content_EditJrkb.aspx?InfoType=JRKB\"", admin.Get("Content/EditJrkbFrame.aspx?InfoType=JRKB"));
		admin.Get("Content/Content_EditJrkb.aspx?InfoType=JRKB");
		// An empty txtHtm body blocks the save with a prompt.
		admin.Post(("TextBox_info_biaoti", "明日开标安排"), ("txtHtm", ""), ("Bt_Save", "保存"));
		Assert.Contains("alert(\"请输入内容\")", admin.Html);
		admin.Post(("inFile", "list.bat", Gif), ("TextBox_info_biaoti", "明日开标安排"), ("txtHtm", "<p>九点开标</p>"), ("Bt_Save", "保存"));
		Assert.Contains("对不起，无法上传", admin.Html);
		// A refused upload stops the whole save, so no row is written.
		Assert.Equal("", Id("明日开标安排"));
		admin.Post(("inFile", "plan.png", Gif), ("TextBox_info_biaoti", "明日开标安排"), ("txtHtm", "<p>九点开标</p>"), ("Bt_Save", "保存"));
		Assert.Contains("alert(\"数据提交成功！\")", admin.Html);
		string[] row = site.Sql("DB", "select ContentID, infotype, info_neirong, info_img from Contents where info_biaoti='明日开标安排'").Split('|');
		Assert.Equal(["JRKB", "<p>九点开标</p>"], row[1..3]);
		Assert.Equal(Gif, File.ReadAllBytes(Path.Combine(site.Dir, "UploadFiles", Regex.Match(row[3], "^~/UploadFiles/([0-9]+\\.png)$").Groups[1].Value)));

		admin.Get("Content/Content_EditJrkb.aspx?CONTENTID=" + row[0]);
		// The stored body comes back HTML-encoded inside the textarea.
		Assert.Contains("&lt;p&gt;九点开标&lt;/p&gt;</textarea>", admin.Html);
		admin.Post(("txtHtm", "<p>十点开标</p>"), ("Bt_Save", "保存"));
		// Saving without a new file keeps the earlier image path.
		Assert.Equal($"<p>十点开标</p>|JRKB|{row[3]}", site.Sql("DB", $"select info_neirong, infotype, info_img from Contents where ContentID={row[0]}"));
	}

	[Theory]
	[InlineData("ContentEdit_SLgg", "SLGG", "HtmlEditor1")]
	[InlineData("Content_EditJrkb", "JRKB", "txtHtm")]
	public void AnEditorWhoseRightIsWithdrawnCannotSave(string page, string type, string body)
	{
		// Role 5 gets the edit right on the page's type. That right is revoked after the form
		// loads but before saving, so the save must check rights again.
		site.Sql("DB", "insert or ignore into UserInfo (loginName, password) values ('former', 'former'); insert into UserRoles select loginId, 5 from UserInfo where loginName='former' and loginId not in (select loginId from UserRoles);"
			+ $"insert into info_roleRights (RoleId, InfoType, right_edit) values (5, '{type}', 1)");
		var former = SignIn("former");
		former.Get($"Content/{page}.aspx?InfoType={type}");
		site.Sql("DB", "delete from info_roleRights where RoleId=5");
		former.Post(("TextBox_info_biaoti", page + "撤权后"), (body, "正文"), ("Bt_Save", "保存"));
		Assert.Contains("alert(\"您没有此模块的编辑权限！\")", former.Html);
		Assert.Equal("", Id(page + "撤权后"));
	}

	[Fact]
	public void MessagesAreListedShownAndDeleted()
	{
		var admin = SignIn("admin");
		Add(admin, "XWDT", "征求意见稿");
		string id = Id("征求意见稿");
		site.Sql("DB", $"insert into ReMsg (contentid, ReName, RePhone, ReDate, ReMsg) values ({id}, '市民甲', '123456', '2025-04-05', '建议延长公示期'), ({id}, '市民乙', '654321', '2025-04-06', '同意')");
		admin.Get("Content/ReMsg_Admin.aspx?ContentID=" + id);
		// The page heads the list with the content item's title.
		Assert.Contains("<h3>征求意见稿</h3>", admin.Html);
		string first = site.Sql("DB", "select id from ReMsg where ReName='市民甲'");
		Assert.Contains($"<a href=\"ReMsg_View.aspx?id={first}\" target=\"_blank\">市民甲</a>", admin.Html);
		Assert.Contains("onclick=\"return confirm(", admin.Html);
		// Deleting one message leaves the other listed under the same heading.
		admin.PostBackInRow("市民甲", "删除");
		Assert.Contains("<h3>征求意见稿</h3>", admin.Html);
		Assert.Contains("市民乙", admin.Html);
		Assert.DoesNotContain("市民甲", admin.Html);

		string view = admin.Get("Content/ReMsg_View.aspx?id=" + site.Sql("DB", "select id from ReMsg where ReName='市民乙'"));
		Assert.Contains("<td>654321</td>", view);
		Assert.Contains("<td>同意</td>", view);
		Assert.Contains("2025/4/6", view);
	}
}
