/*
 * Drives the content pages of the running site through a Browser: rows are put straight into the
 * site's databases with Site.Sql, pages are fetched and their forms posted back, and the returned
 * HTML or the final URL is checked. Every test class in the "site" collection shares one Site, so
 * rows added by one test stay for the others. Each test therefore uses titles of its own, so that
 * its asserts match only its own rows.
 */
using Xunit;

namespace PelroRa.Tests;

/// <summary>Lists and views of content items, the approval notices and the proposals of deputies.</summary>
[Collection("site")]
public class ContentPageTests(Site site)
{
	/// <summary>
	/// The x coordinate of the image search button; each search below posts it together with
	/// IB_Submit.y, as a browser does when that button is clicked.
	/// </summary>
	const string Search = "IB_Submit.x";

	/// <summary>
	/// Adds one content row. info_typecode is the type followed by a comma, and the body holds a
	/// line break that the view pages must show as &lt;br&gt;. Values go into the SQL text as they
	/// stand, so a title with a quote must be passed with the quote doubled.
	/// </summary>
	void AddItem(string type, string title, string from, string date, int status, string level = "A") =>
		site.Sql("DB", $"insert into Contents (infotype, info_typecode, info_biaoti, info_neirong, info_from, info_fabushijian, info_status, info_level) values ('{type}', '{type},', '{title}', '第一段\n第二段', '{from}', '{date}', {status}, '{level}')");

	[Fact]
	public void List4ShowsVerifiedItemsOfTheTypeAndSearches()
	{
		// The rows differ in source, date, status, type and level, so that each filter below has a
		// row it must drop.
		AddItem("XWDT", "城建新闻甲", "市建委", "2025-05-01", 1, "A");
		AddItem("XWDT", "城建新闻乙", "区建设局", "2025-05-20", 1, "B");
		// Status 0 marks an item that the list must hide, and the next row has another type and
		// must be hidden as well.
		AddItem("XWDT", "城建新闻未审", "市建委", "2025-05-20", 0);
		AddItem("SLGG", "城建新闻别类", "市建委", "2025-05-20", 1);
		var visitor = new Browser(site);
		visitor.Get("Content/Content_List4.aspx?InfoType=XWDT");
		Assert.Contains("<a href=\"Content_View4.aspx?id=", visitor.Html);
		Assert.Contains("城建新闻甲", visitor.Html);
		Assert.Contains("城建新闻乙", visitor.Html);
		Assert.DoesNotContain("城建新闻未审", visitor.Html);
		Assert.DoesNotContain("城建新闻别类", visitor.Html);

		// "区建设" is part of the second row's source only, so only that row may remain.
		visitor.Post(("TB_info_from", "区建设"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.DoesNotContain("城建新闻甲", visitor.Html);
		Assert.Contains("城建新闻乙", visitor.Html);
		// Post resends the text fields as the page returned them, which still hold the last
		// search, so the source is cleared here. A range that ends on the first row's date leaves
		// out the later second row.
		visitor.Post(("TB_info_from", ""), ("TB_News_DateB", "2025-04-30"), ("TB_News_DateE", "2025-05-01"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.Contains("城建新闻甲", visitor.Html);
		Assert.DoesNotContain("城建新闻乙", visitor.Html);
		// The date fields from the last post are still sent, and no title matches, so no item of
		// this test may show.
		visitor.Post(("TB_info_biaoti", "没有的标题"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.DoesNotContain("城建新闻", visitor.Html);

		// LevelCode adds a level column and keeps only rows of that level.
		visitor.Get("Content/Content_List4.aspx?InfoType=XWDT&LevelCode=B");
		Assert.Contains("<td>级别</td>", visitor.Html);
		Assert.Contains("城建新闻乙", visitor.Html);
		Assert.DoesNotContain("城建新闻甲", visitor.Html);
		// KEYWORD without InfoType searches titles and finds the row of the other type.
		visitor.Get("Content/Content_List4.aspx?KEYWORD=别类");
		Assert.Contains("城建新闻别类", visitor.Html);
		Assert.DoesNotContain("城建新闻甲", visitor.Html);
		// View=Contents is accepted and, even with InfoType=XWDT, shows the row of the other type.
		// An unknown view name is refused with an alert.
		Assert.Contains("城建新闻别类", visitor.Get("Content/Content_List4.aspx?InfoType=XWDT&View=Contents"));
		Assert.Contains("alert('无效参数。')", visitor.Get("Content/Content_List4.aspx?InfoType=XWDT&View=v_none"));
		// A quote with a comment marker in KEYWORD, or a semicolon in View, must end on the error
		// page. Browser.Url holds the address after redirects, so its path shows where the request
		// ended.
		visitor.Get("Content/Content_List4.aspx?KEYWORD=a';--");
		Assert.Equal("/public/ErrorMsg.aspx", visitor.Url.AbsolutePath);
		visitor.Get("Content/Content_List4.aspx?View=a;b");
		Assert.Equal("/public/ErrorMsg.aspx", visitor.Url.AbsolutePath);
	}

	[Fact]
	public void SearchTextIsTakenAsDataWithItsQuotesAndDots()
	{
		// The doubled quote is SQL escaping, so the stored title has one quote.
		AddItem("XWDT", "O''Brien..top 5 报告", "外刊", "2025-05-03", 1);
		var visitor = new Browser(site);
		visitor.Get("Content/Content_List4.aspx?InfoType=XWDT");
		// A search with one quote and two dots finds the title. The search with one dot below
		// finds nothing, which shows that the text is matched as it was typed.
		visitor.Post(("TB_info_biaoti", "O'Brien..top"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.Contains(">O'Brien..top 5 报告</a>", visitor.Html);
		visitor.Post(("TB_info_biaoti", "O'Brien.top"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.DoesNotContain("top 5 报告", visitor.Html);
	}

	[Theory]
	[InlineData("Content_List4")]
	[InlineData("Content_list3")]
	public void ATypeOrLevelWithAQuoteIsTakenAsData(string page)
	{
		// The type and the level each hold a quote; the quotes are doubled in this SQL and stored
		// single.
		site.Sql("DB", $"insert into Contents (infotype, info_typecode, info_biaoti, info_status, info_level) values ('Q''A', 'Q''A,', '{page}引号类别', 1, 'L''1')");
		var visitor = new Browser(site);
		Assert.Contains($"{page}引号类别", visitor.Get($"Content/{page}.aspx?InfoType=Q'A"));
		// The search post on a page opened for that type still finds the row.
		visitor.Post(("TB_info_biaoti", "引号"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.Contains($"{page}引号类别", visitor.Html);
		Assert.Contains($"{page}引号类别", visitor.Get($"Content/{page}.aspx?InfoType=Q'A&LevelCode=L'1"));
	}

	[Fact]
	public void List3ShowsTheHeaderOfItsTypeAndLinksToView3()
	{
		// Names the type in d_infotype and gives role 1 the right to view it.
		site.Sql("DB", "insert into d_infotype values ('dyzj_DYZS', '党员知识'); insert into info_roleRights (RoleId, InfoType, right_view) values (1, 'dyzj_DYZS', 1)");
		AddItem("dyzj_DYZS", "党员知识一", "党办", "2025-06-01", 1);
		AddItem("dyzj_DYZS", "党员知识二", "党办", "2025-06-02", 1);
		var visitor = new Browser(site);
		visitor.Get("Content/Content_list3.aspx?InfoType=dyzj_DYZS");
		// The header image depends on the type. The unknown type NONE below falls back to m1.gif.
		Assert.Contains("<img src=\"../images/dyzj/m5.gif\"", visitor.Html);
		Assert.Contains(">党员知识一</a>", visitor.Html);
		Assert.Contains("<a href=\"Content_View3.aspx?id=", visitor.Html);
		visitor.Post(("TB_info_biaoti", "知识二"), (Search, "1"), ("IB_Submit.y", "1"));
		Assert.DoesNotContain("党员知识一", visitor.Html);
		Assert.Contains("党员知识二", visitor.Html);
		Assert.Contains("<img src=\"../images/dyzj/m1.gif\"", visitor.Get("Content/Content_list3.aspx?InfoType=NONE"));
		// A quote in KEYWORD sends this page to the error page too.
		visitor.Get("Content/Content_list3.aspx?InfoType=dyzj_DYZS&KEYWORD=x'");
		Assert.Equal("/public/ErrorMsg.aspx", visitor.Url.AbsolutePath);
	}

	[Theory]
	[InlineData("Content_View3", "id")]
	[InlineData("Content_View4", "CONTENTID")]
	[InlineData("ZgContent_View1", "CONTENTID")]
	public void ViewsShowItemsTheVisitorMayViewAndCountViews(string page, string key)
	{
		// The DEPT_BGS row is the one that the visitor is expected not to be allowed to see.
		AddItem("XWDT", page + "公开信息", "办公室", "2025-07-01", 1);
		AddItem("DEPT_BGS", page + "内部信息", "办公室", "2025-07-01", 1);
		// Sql returns sqlite3's trimmed output, so the id is a bare number.
		string id = site.Sql("DB", $"select ContentID from Contents where info_biaoti='{page}公开信息'");
		var visitor = new Browser(site);
		visitor.Get($"Content/{page}.aspx?{key}={id}");
		Assert.Contains($"<h3>{page}公开信息</h3>", visitor.Html);
		Assert.Contains("第一段<br>第二段", visitor.Html);
		Assert.Contains("来源：办公室", visitor.Html);
		// The first view counts 1. Looking the item up by its title and InfoType instead of its id
		// reaches the same row and counts 2, while bt replaces the heading.
		Assert.Contains("浏览：1", visitor.Html);
		Assert.Contains("浏览：2", visitor.Get($"Content/{page}.aspx?Text={page}公开信息&InfoType=XWDT&bt=另一个标题"));
		Assert.Contains("<h3>另一个标题</h3>", visitor.Html);
		Assert.Equal("2", site.Sql("DB", "select info_click from Contents where ContentID=" + id));
		// A title that matches nothing shows a placeholder message instead of an item.
		Assert.Contains("请在后台添加相应内容。", visitor.Get($"Content/{page}.aspx?Text=没有的标题"));

		string hidden = site.Sql("DB", $"select ContentID from Contents where info_biaoti='{page}内部信息'");
		Assert.Contains("alert(\"您没有查看此信息的权限！\")", visitor.Get($"Content/{page}.aspx?{key}={hidden}"));
		Assert.DoesNotContain("内部信息", visitor.Html);
		// An unknown id and a missing id get different alerts, and each alert is the start of the
		// response.
		Assert.StartsWith("<script>alert('无效数据。')", visitor.Get($"Content/{page}.aspx?{key}=99999"));
		Assert.StartsWith("<script>alert('无效参数。')", visitor.Get($"Content/{page}.aspx"));
	}

	[Fact]
	public void View4NamesTheTypeOfTheItem()
	{
		AddItem("SLGG", "受理公告一则", "窗口", "2025-07-02", 1);
		string id = site.Sql("DB", "select ContentID from Contents where info_biaoti='受理公告一则'");
		// The view shows the display name of the item's type.
		Assert.Contains("<p>受理公告</p>", new Browser(site).Get("Content/Content_View4.aspx?id=" + id));
	}

	[Fact]
	public void ApprovalNoticesAreListedNewestFirst()
	{
		// Two approval rows in the ZB database with different notice dates.
		site.Sql("ZB", "insert into 审批公示表 (项目名称, 申请单位, 审批事项, 审批结果, 公示日期) values ('老城区改造', '城投', '施工许可', '同意', '2025-01-05'), ('新区道路', '交投', '规划许可', '同意', '2025-03-09')");
		string html = new Browser(site).Get("Content/ZBContent_List.aspx");
		// The cells follow in the order: project, applicant, matter, result, date.
		Assert.Contains("<td>新区道路</td><td>交投</td><td>规划许可</td><td>同意</td><td>2025-03-09</td>", html);
		// The row with the later date comes first.
		Assert.True(html.IndexOf("新区道路") < html.IndexOf("老城区改造"));
	}

	[Fact]
	public void ProposalsAreListedAndShownWithTheirAttachment()
	{
		// The proposals are in oaDB: two list rows, three detail rows and two attachments.
		// Proposal 73 has no list row but is still shown by id. Its attachment name has a folder
		// part.
		site.Sql("oaDB", "insert into v_web_rdzx values (71, '7', '人大', 'RD-7', '王代表', '增设公交站点', '2025-04-01'), (72, '8', '政协', 'ZX-8', '李委员', '改造老旧小区', '2025-04-02');"
			+ "insert into v_web_rdzx_text (contentID, XH, LB, BH, DB, DW, JYSY, CBR, CLJG) values (71, '7', '人大', 'RD-7', '王代表', '第三中学', '增设公交站点', '赵处长', '已采纳'), (72, '8', '政协', 'ZX-8', '李委员', '', '改造老旧小区', '', ''), (73, '9', '人大', 'RD-9', '张代表', '', '旧区改造', '', '');"
			+ "insert into v_tdzx_DownLoad values ('att-71', 71, '公交答复.txt'), ('att-73', 73, '2025/旧区答复.txt')");
		// The files are stored under the attachment ids, yet the page links to them by file name,
		// and fetching that link must return the stored content.
		Directory.CreateDirectory(Path.Combine(site.Dir, "UploadFiles", "Doc"));
		File.WriteAllText(Path.Combine(site.Dir, "UploadFiles", "Doc", "att-71"), "答复内容");
		File.WriteAllText(Path.Combine(site.Dir, "UploadFiles", "Doc", "att-73"), "答复内容");
		var visitor = new Browser(site);
		visitor.Get("Content/ContentOA.aspx");
		Assert.Contains("<h3>人大政协提案</h3>", visitor.Html);
		Assert.Contains("<a href=\"ContentOA_view.aspx?ID=71\" target=\"_blank\">增设公交站点</a>", visitor.Html);
		Assert.Contains("改造老旧小区", visitor.Html);

		visitor.Get("Content/ContentOA_view.aspx?ID=71");
		Assert.Contains("<td>第三中学</td>", visitor.Html);
		Assert.Contains("<td colspan=\"3\">已采纳</td>", visitor.Html);
		Assert.Contains("<a href=\"/UploadFiles/Doc/公交答复.txt\">公交答复.txt</a>", visitor.Html);
		Assert.Equal("答复内容", visitor.Get("UploadFiles/Doc/公交答复.txt"));
		// Proposal 72 has no attachment, so the attachment label is absent.
		Assert.DoesNotContain("附件", visitor.Get("Content/ContentOA_view.aspx?ID=72"));
		// The folder part of the stored name is left out of the link.
		Assert.Contains("<a href=\"/UploadFiles/Doc/旧区答复.txt\">旧区答复.txt</a>", visitor.Get("Content/ContentOA_view.aspx?ID=73"));
		Assert.Equal("答复内容", visitor.Get("UploadFiles/Doc/旧区答复.txt"));
	}
}
