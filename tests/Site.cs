/*
 * Starts the site with start.sh under bash, in a new directory and on a free port, and waits until
 * its error page answers. It gives the tests Sql for its sqlite databases and removes everything
 * in Dispose. xUnit makes one Site for the "site" collection and shares it among its classes.
 * Browser is a cookie-keeping client that fetches pages and rebuilds their forms from the HTML, so
 * that posts carry the page's hidden fields as a browser would send them.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace PelroRa.Tests;

/// <summary>
/// The site as start.sh builds and serves it, from a fresh copy of web/ on fresh databases, on a port of its own.
/// </summary>
public sealed class Site : IDisposable
{
	/// <summary>
	/// Found by walking up from the test output folder until a folder holds PelroRa.csproj.
	/// </summary>
	public static readonly string Root = FindRoot();
	/// <summary>
	/// Passed to start.sh as SITE; the databases are read from its App_Data folder.
	/// </summary>
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "pelrora-" + Guid.NewGuid().ToString("N"));
	public readonly int Port = FreePort();
	readonly Process server;
	readonly StringBuilder log = new();

	public Site()
	{
		var start = new ProcessStartInfo("bash") { RedirectStandardOutput = true, RedirectStandardError = true };
		start.ArgumentList.Add(Path.Combine(Root, "start.sh"));
		start.Environment["PORT"] = Port.ToString();
		start.Environment["SITE"] = Dir;
		server = Process.Start(start);
		// Output events arrive on other threads, so writes to the log are locked.
		server.OutputDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
		server.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
		server.BeginOutputReadLine();
		server.BeginErrorReadLine();
		using var http = new HttpClient();
		// Checks every 500 ms for up to four minutes, and stops early if the script exits.
		for (var until = DateTime.Now.AddMinutes(4); DateTime.Now < until && !server.HasExited; Thread.Sleep(500))
		{
			try
			{
				if (http.GetAsync($"http://127.0.0.1:{Port}/public/ErrorMsg.aspx").Result.IsSuccessStatusCode)
					return;
			}
			catch (AggregateException) { }
		}
		// Stops the server and removes the folder before failing with the collected output.
		Dispose();
		lock (log) throw new InvalidOperationException("the site did not start:\n" + log);
	}

	/// <summary>Runs SQL on one of the site's databases (DB, oaDB, DBxmjj, DBCorp, ZB) and returns what sqlite3 prints.</summary>
	public string Sql(string db, string sql)
	{
		// sqlite3 reads the SQL from standard input, which is closed so that sqlite3 runs it and
		// exits.
		var run = new ProcessStartInfo("sqlite3") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		run.ArgumentList.Add(Path.Combine(Dir, "App_Data", db + ".db"));
		using var sqlite = Process.Start(run);
		sqlite.StandardInput.Write(sql);
		sqlite.StandardInput.Close();
		string output = sqlite.StandardOutput.ReadToEnd(), error = sqlite.StandardError.ReadToEnd();
		sqlite.WaitForExit();
		// A non-zero exit fails the test with sqlite3's error text.
		Assert.True(sqlite.ExitCode == 0, error);
		// Rows come back one per line with columns joined by "|", so one value comes back bare,
		// such as "2".
		return output.Trim();
	}

	public void Dispose()
	{
		// Kill(true) also ends the processes started under the script.
		if (!server.HasExited)
			server.Kill(true);
		// The server has exited before its folder is deleted.
		server.WaitForExit();
		if (Directory.Exists(Dir))
			Directory.Delete(Dir, true);
	}

	static string FindRoot()
	{
		var dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!File.Exists(Path.Combine(dir.FullName, "PelroRa.csproj")))
			dir = dir.Parent;
		return dir.FullName;
	}

	static int FreePort()
	{
		for (var random = new Random(); ; )
		{
			// The number is drawn from 20000 to 39999.
			int port = random.Next(20000, 40000);
			try
			{
				// Both this port and the next must be free on loopback; if either cannot be bound,
				// another number is tried.
				var listeners = new[] { new TcpListener(IPAddress.Loopback, port), new TcpListener(IPAddress.Loopback, port + 1) };
				foreach (var listener in listeners) listener.Start();
				foreach (var listener in listeners) listener.Stop();
				return port;
			}
			catch (SocketException) { }
		}
	}
}

/// <summary>
/// xUnit makes one Site for all classes in this collection, runs their tests one after another and
/// disposes the Site at the end.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// A visitor with its own cookies: gets pages and posts their form back as a browser would.
/// </summary>
public sealed class Browser
{
	readonly HttpClient http;
	/// <summary>
	/// The address after redirects, against which the form's action is resolved.
	/// </summary>
	public Uri Url;
	public string Html = "";

	public Browser(Site site)
	{
		// Each Browser has its own cookie container, so each keeps its own session.
		http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri($"http://127.0.0.1:{site.Port}/") };
	}

	public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(http.BaseAddress, path)));

	/// <summary>Posts the page's form: its hidden fields, text, selects and ticked boxes, with these fields on top.</summary>
	public string Post(params (string Name, string Value)[] fields) => Submit(null, fields);

	public string Post((string Name, string FileName, byte[] Data) file, params (string Name, string Value)[] fields) => Submit(file, fields);

	/// <summary>
	/// The page's current form values are overridden by the given fields. The post is multipart
	/// only when a file is sent.
	/// </summary>
	string Submit((string Name, string FileName, byte[] Data)? file, (string Name, string Value)[] fields)
	{
		var values = FormValues();
		foreach (var (name, value) in fields)
			values[name] = value;
		HttpContent content;
		if (file == null)
			content = new FormUrlEncodedContent(values);
		else
		{
			var multipart = new MultipartFormDataContent();
			foreach (var pair in values)
				multipart.Add(new StringContent(pair.Value), pair.Key);
			multipart.Add(new ByteArrayContent(file.Value.Data), file.Value.Name, file.Value.FileName);
			content = multipart;
		}
		// The action of the first form, with entities such as &amp; decoded. An empty action posts
		// back to Url.
		string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
		return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = content });
	}

	/// <summary>The postback of the link in the grid row that holds this text.</summary>
	public string PostBackInRow(string rowText, string linkText)
	{
		// First throws if no row holds the text.
		string row = Regex.Matches(Html, "<tr.*?</tr>", RegexOptions.Singleline).First(m => m.Value.Contains(rowText)).Value;
		// ASP.NET writes the quotes as &#39;, and the link text must follow the call directly.
		string target = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + linkText).Groups[1].Value;
		return Post(("__EVENTTARGET", target));
	}

	string Send(HttpRequestMessage request)
	{
		// HttpClient follows redirects, so the error page of a redirected request comes back here.
		var response = http.SendAsync(request).Result;
		Html = response.Content.ReadAsStringAsync().Result;
		// A failing status fails the test, with the body as the message.
		Assert.True(response.IsSuccessStatusCode, Html);
		Url = response.RequestMessage.RequestUri;
		return Html;
	}

	Dictionary<string, string> FormValues()
	{
		var values = new Dictionary<string, string>();
		foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
		{
			string Attr(string name) => WebUtility.HtmlDecode(Regex.Match(input.Value, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
			string type = Attr("type");
			// Submit and image inputs are never collected, so the tests add the button they click.
			// Boxes count only when marked checked.
			if (type is "hidden" or "text" or "password" || (type is "checkbox" or "radio" && input.Value.Contains("checked")))
				values[Attr("name")] = type is "checkbox" && Attr("value") == "" ? "on" : Attr("value");
		}
		// Drops the one line break after the opening tag, as browsers do.
		foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline))
			values[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
		foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
		{
			var options = Regex.Matches(select.Groups[2].Value, "<option( selected=\"selected\")? value=\"([^\"]*)\"");
			// The selected option, or else the first. A select without options sends nothing.
			var chosen = options.FirstOrDefault(o => o.Groups[1].Success) ?? options.FirstOrDefault();
			if (chosen != null)
				values[select.Groups[1].Value] = WebUtility.HtmlDecode(chosen.Groups[2].Value);
		}
		return values;
	}
}
