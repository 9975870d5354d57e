/*
 * Checks the public award and drawing-review pages against rows seeded directly into the views
 * they read, using fresh Browser sessions without a login. The award detail pages choose their
 * source table and visible cells by YjType. Unknown ids such as 999 check that a page renders
 * blank values or no table instead of data.
 */
using Xunit;

namespace PelroRa.Tests;

/// <summary>Award notices and their details, the drawing-review frames and the registration record.</summary>
[Collection("site")]
public class AwardAndReviewTests(Site site)
{
	[Theory]
	[InlineData("ContentListYjgs", "v_web_YJALL", "ContentViewYjgs")]
	[InlineData("ContentListYjgs_Bd", "v_web_YJALL_bd", "ContentViewYjgs_Bd")]
	public void AwardNoticesListTodayToThreeDaysOn(string page, string table, string view)
	{
		// Day(n) gives the date n days from today in the yyyy-MM-dd form stored in gsrq.
		string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
		site.Sql("DB", $"insert into {table} (id, xmmc, shrq, [type], jxmc, gsrq) values (801, '{page}今日', '2025-01-01', 'yzgc', '优质工程', '{Day(0)}'), (802, '{page}三日后', '2025-01-01', 'lsyj', '类似业绩', '{Day(3)}'),"
			+ $" (803, '{page}四日后', '2025-01-01', 'yzgc', '优质工程', '{Day(4)}'), (804, '{page}昨日', '2025-01-01', 'yzgc', '优质工程', '{Day(-1)}')");
		string html = new Browser(site).Get($"Content/{page}.aspx");
		// yzgc rows show 获奖 and lsyj rows show 未获奖, and each link carries the kind and the id to
		// the detail page.
		Assert.Contains($"<a href='{view}.aspx?YjType=yzgc&id=801' target=\"_blank\">{page}今日</a></td><td>2025-01-01</td><td>获奖</td>", html);
		Assert.Contains($"<a href='{view}.aspx?YjType=lsyj&id=802' target=\"_blank\">{page}三日后</a></td><td>2025-01-01</td><td>未获奖</td>", html);
		// Only rows dated from today through three days on are listed; rows four days on or from
		// yesterday fall outside.
		Assert.DoesNotContain("四日后", html);
		Assert.DoesNotContain("昨日", html);
		// The later gsrq comes first, so the list runs newest first.
		Assert.True(html.IndexOf("三日后") < html.IndexOf("今日"));
	}

	[Fact]
	public void DistrictAwardsAreSearchedAndShown()
	{
		site.Sql("DB", "insert into v_QcyjWsgs_list (id, xmmc, sbqy, jxdj, jxmc, jxlx, shrq) values (811, '滨河公园', '园林公司', '一等奖', '区长奖', '获奖', '2025-02-03'), (812, '城南学校', '建工集团', '二等奖', '区长奖', '获奖', '2025-02-03')");
		var visitor = new Browser(site);
		visitor.Get("Content/ContentListQcyj.aspx");
		Assert.Contains("<a href=\"ContentViewQcyj.aspx?id=811\" target=\"_blank\">滨河公园</a>", visitor.Html);
		// txtSbdw filters sbqy by substring.
		visitor.Post(("txtSbdw", "建工"), ("IB_Submit.x", "1"), ("IB_Submit.y", "1"));
		Assert.Contains("城南学校", visitor.Html);
		Assert.DoesNotContain("滨河公园", visitor.Html);
		// Both filters must hold; 城南 together with 园林 matches no row.
		visitor.Post(("txtXmmc", "城南"), ("txtSbdw", "园林"), ("IB_Submit.x", "1"), ("IB_Submit.y", "1"));
		Assert.DoesNotContain("城南学校", visitor.Html);

		visitor.Get("Content/ContentViewQcyj.aspx?id=812");
		Assert.Contains("<tr><th>项目名称</th><td>城南学校</td></tr>", visitor.Html);
		Assert.Contains("<tr><th>奖项等级</th><td>二等奖</td></tr>", visitor.Html);
		// An unknown id still renders the labels, with empty values.
		Assert.Contains("<tr><th>项目名称</th><td></td></tr>", visitor.Get("Content/ContentViewQcyj.aspx?id=999"));
		string frames = visitor.Get("Content/ContentViewYjAll.aspx");
		Assert.Contains("src=\"ContentListYjgs.aspx\"", frames);
		Assert.Contains("src=\"ContentListYjgs_Bd.aspx\"", frames);
	}

	[Theory]
	[InlineData("ContentViewYjgs", "v_lsyj_list")]
	[InlineData("ContentViewYjgs_Bd", "v_lsyj_list_bd")]
	public void AwardDetailsShowTheCellsOfTheirKind(string page, string pastTable)
	{
		site.Sql("DB", "insert or ignore into v_YjWsgs_list (id, xmmc, xmtype, jsdw, jxlx, jxmc, sbqy, webjzmj, webzj, gstype) values"
			+ " (821, '跨江大桥', '市政', '交投', '市政工程', '优质工程', '路桥公司', '900', '5000', '施工单位'),"
			+ " (822, '科技大厦', '房建', '城投', '房建工程', '类似业绩', '建工集团', '12000', '8000', '施工单位'),"
			+ " (823, '示范小区', '房建', '城投', '示范项目', '示范工程', '建工集团', '3000', '600', '施工单位');"
			+ "insert or ignore into v_QcyjWsgs_list (id, xmmc, sbqy, jxdj, jxmc, shrq) values (824, '老街改造', '城建公司', '特等奖', '区长奖', '2025-03-01')");
		site.Sql("DB", $"insert into {pastTable} (id, xmmc, jsdw, jxlx, jxmc, sbdw, jzmj, zj, gstype) values (825, '{page}往年工程', '城投', '市政工程', '类似业绩', '路桥公司', '100', '700', '监理单位')");
		var visitor = new Browser(site);
		visitor.Get($"Content/{page}.aspx?YjType=yzgc&id=821");
		Assert.Contains("<h3>跨江大桥</h3>", visitor.Html);
		Assert.Contains("<td>获奖</td>", visitor.Html);
		// For yzgc, the cost cell is present but empty, the area cells are absent, and Table1 is
		// not rendered.
		Assert.Contains("<td id=\"tdZj1\">造价（万元）</td><td id=\"tdZj2\"></td>", visitor.Html);
		Assert.DoesNotContain("tdMj1", visitor.Html);
		Assert.DoesNotContain("id=\"Table1\"", visitor.Html);
		visitor.Get($"Content/{page}.aspx?YjType=wmgd&id=822");
		// wmgd shows both cost and area; sfxm shows only cost.
		Assert.Contains("<td id=\"tdZj2\"><span>8000</span></td><td id=\"tdMj1\">建筑面积（平方米）</td><td id=\"tdMj2\">12000</td>", visitor.Html);
		Assert.Contains("<td>未获奖</td>", visitor.Html);
		visitor.Get($"Content/{page}.aspx?YjType=sfxm&id=823");
		Assert.Contains("<td id=\"tdZj2\"><span>600</span></td>", visitor.Html);
		Assert.DoesNotContain("tdMj1", visitor.Html);

		// qcyj reads the district table, and lsyj reads the page's own past table, which has its
		// own cell ids.
		visitor.Get($"Content/{page}.aspx?YjType=qcyj&id=824");
		Assert.Contains("<h3>老街改造</h3>", visitor.Html);
		Assert.Contains("<th>奖项等级</th><td>特等奖</td>", visitor.Html);
		Assert.DoesNotContain("id=\"tlXmjl\"", visitor.Html);
		visitor.Get($"Content/{page}.aspx?YjType=lsyj&id=825");
		Assert.Contains($"<h3>{page}往年工程</h3>", visitor.Html);
		Assert.Contains("<td id=\"tdLsyjZj2\"><span>700</span></td>", visitor.Html);
		Assert.DoesNotContain("tdLsyjMj1", visitor.Html);
		Assert.Contains("<td>未获奖</td>", visitor.Html);
		// An unknown id renders no table at all.
		Assert.DoesNotContain("<table", visitor.Get($"Content/{page}.aspx?YjType=yzgc&id=999"));
	}

	[Fact]
	public void DrawingReviewFramesListTheirRows()
	{
		// The DBxmjj views are filled by column order, with no column list.
		site.Sql("DBxmjj", "insert into v_tsyj_all values ('TS-1', '一中新校区', '教育局', '初审通过'), ('TS-2', '二中体育馆', '教育局', '需修改');"
			+ "insert into v_Fsyj_all values ('TS-2', '二中体育馆', '教育局', '复审通过'), ('TS-3', '三中食堂', '教育局', '复审通过');"
			+ "insert into v_hgz_all values ('TS-1', '一中新校区', 'HGZ-001', '2025-03-04'), ('TS-3', '三中食堂', 'HGZ-002', '2025-03-05');"
			+ "insert into v_browser values ('TS-1', '一中新校区', '教育局'), ('TS-4', '四中礼堂', '教育局')");
		var visitor = new Browser(site);
		// Each frame lists all the rows of its view.
		Assert.Contains("<td>TS-2</td><td>二中体育馆</td><td>教育局</td><td>需修改</td>", visitor.Get("Content/FramCsyj.aspx"));
		Assert.Contains("一中新校区", visitor.Html);
		Assert.Contains("<td>TS-3</td><td>三中食堂</td><td>教育局</td><td>复审通过</td>", visitor.Get("Content/FrameFsyj.aspx"));
		Assert.Contains("<td>TS-1</td><td>一中新校区</td><td>HGZ-001</td><td>2025-03-04</td>", visitor.Get("Content/FrmHgz.aspx"));
		Assert.Contains("<a href=\"FrameXmjjView.aspx?ID=TS-4\" target=\"_blank\">四中礼堂</a>", visitor.Get("Content/FramXMJJ.aspx"));
		Assert.Contains("图审编号：TS-4", visitor.Get("Content/FrameXmjjView.aspx?ID=TS-4"));
		// A missing ID leaves the number blank.
		Assert.Contains("图审编号：</p>", visitor.Get("Content/FrameXmjjView.aspx?ID=TS-9"));
		Assert.Contains("src=\"FramCsyj.aspx\"", visitor.Get("Content/FramCsyjView.aspx"));
		Assert.Contains("src=\"FrameFsyj.aspx\"", visitor.Get("Content/FrameFsyjView.aspx"));
	}

	[Fact]
	public void TheRegistrationRecordIsShownInBothGroups()
	{
		site.Sql("DB", "insert into Hyyy (id, Sfbzhj, Xm, Sfzh, Csrq, Czdz, Hyzk, Lxdh, Sf, Dq, Pcs, Sfbzhj2, Xm2, Csrq2, Hyzk2, Pcs2) values"
			+ " (831, '1', '王五', '110101198005060011', '1980-05-06', '人民路1号', '已婚', '13800000000', '江苏', '南京', '鼓楼所', '0', '赵六', '1992-11-12', '离异', '玄武所'),"
			+ " (832, '0', '钱七', '', '1970-01-02', '', '未婚', '', '', '', '', '1', '孙八', '1971-03-04', '丧偶', '')");
		var visitor = new Browser(site);
		string html = visitor.Get("Content/ContentJh.aspx?CONTENTID=831");
		// Birth dates are split into year, month and day boxes without leading zeros.
		foreach (var (box, value) in new[] { ("txtXm", "王五"), ("txtSfz", "110101198005060011"), ("txtYear", "1980"), ("txtMonth", "5"), ("txtDay", "6"), ("txtPcs", "鼓楼所"), ("txtXm2", "赵六"), ("txtYear2", "1992"), ("txtMonth2", "11"), ("txtDay2", "12"), ("txtPcs2", "玄武所") })
			Assert.Contains($"value=\"{value}\" name=\"{box}\"", html);
		// Sfbzhj '1' ticks rbSfbds and Sfbzhj2 '0' ticks rbSfbdf2. The regex accepts either
		// attribute order.
		Assert.Matches("id=\"rbSfbds\"[^>]*checked=\"checked\"|checked=\"checked\"[^>]*id=\"rbSfbds\"", html);
		Assert.Matches("id=\"rbSfbdf2\"[^>]*checked=\"checked\"|checked=\"checked\"[^>]*id=\"rbSfbdf2\"", html);
		// Each marriage-status list selects the stored value.
		Assert.Matches("name=\"drHyzk\"[^>]*>\\s*<option value=\"未婚\">未婚</option>\\s*<option selected=\"selected\" value=\"已婚\">", html);
		Assert.Matches("name=\"drHyzk2\"[\\s\\S]*<option selected=\"selected\" value=\"离异\">", html);
		// Row 832 has empty first-group fields but still fills the second group.
		Assert.Contains("value=\"孙八\" name=\"txtXm2\"", visitor.Get("Content/ContentJh.aspx?CONTENTID=832"));
		Assert.DoesNotContain("value=\"孙八\"", visitor.Get("Content/ContentJh.aspx?CONTENTID=999"));
	}
}
