// STAND-IN for the outside web sites that the spiders and Download.GetNewVersion read (search
// engines, whois, IP lookup, proxy lists, company sites, the version page), used only to run and
// test this project on a machine without them. It answers as an HTTP proxy on 127.0.0.1, so
// programs reach it through http_proxy=http://127.0.0.1:PORT with their URLs unchanged. Every
// page is built on request from data.txt and the query in the URL.
// Usage: WebServer <port> <data.txt>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = args.Length > 0 ? int.Parse(args[0]) : 8118;
var data = new WebData(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.txt"));
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"Web stand-in listening on 127.0.0.1:{port}");
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

void Serve(TcpClient client)
{
    using (client)
    {
        try
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
            string host = "";
            for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
            if (requestLine.Length < 2) return;
            var uri = requestLine[1].StartsWith("http://") ? new Uri(requestLine[1]) : new Uri("http://" + host + requestLine[1]);
            (int status, string charset, string body) = Pages.Build(data, uri);
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(body);
            string head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: text/html; charset={charset}\r\n" +
                          $"Content-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(bytes);
        }
        catch (Exception e) { Console.Error.WriteLine("request: " + e.Message); }
    }
}

record Site(string Host, string Ip, string Registered, string Crawled, int Pages, int Links, bool Listed, string Ad,
            string Company, string Phone, string Email, string[] Keywords);

record Proxy(string Ip, string Port, string Type, string Location);

/// <summary>The data set: sites, proxies and the current version.</summary>
class WebData
{
    public readonly List<Site> Sites = new();
    public readonly List<Proxy> Proxies = new();
    public string Version = "";

    public WebData(string path)
    {
        foreach (string line in File.ReadAllLines(path))
        {
            string[] f = line.Split('|');
            if (f[0] == "site")
                Sites.Add(new Site(f[1], f[2], f[3], f[4], int.Parse(f[5]), int.Parse(f[6]), f[7] == "1", f[8], f[9], f[10], f[11], f[12].Split(',')));
            else if (f[0] == "proxy") Proxies.Add(new Proxy(f[1], f[2], f[3], f[4]));
            else if (f[0] == "version") Version = f[1];
        }
    }

    public Site Find(string host) => Sites.FirstOrDefault(s => s.Host.Equals(host.Trim().TrimEnd('/'), StringComparison.OrdinalIgnoreCase)
                                                           || s.Host.Equals("www." + host.Trim().TrimEnd('/'), StringComparison.OrdinalIgnoreCase));

    /// <summary>Sites that one of their keywords names in the query text.</summary>
    public List<Site> Search(string query) => Sites.Where(s => s.Keywords.Any(query.Contains)).ToList();
}

/// <summary>Builds each site's page, in the layout that the spider reading it expects.</summary>
static class Pages
{
    static string N(int n) => n.ToString("N0", CultureInfo.InvariantCulture);

    public static (int, string, string) Build(WebData data, Uri uri)
    {
        string host = uri.Host.ToLowerInvariant();
        var q = Query(uri.Query);
        string Get(string key) => q.TryGetValue(key, out var v) ? v : "";
        Site site;
        if (host.Contains("baidu.")) return Baidu(data, Get("wd"), Get("ie") == "utf-8" ? "utf-8" : "gb2312");
        if (host.Contains("haiphp.")) return Haiphp(data.Find(Get("URL").Replace("http://", "")));
        if (host == "google.55.la")
            return (200, "gbk", $"<html><body><font color=\"#666666\">&nbsp;{N(data.Find(Get("domain"))?.Pages ?? 0)}</font></body></html>");
        if (host == "ajax.googleapis.com") return (200, "utf-8", GoogleApi(data.Search(Get("q"))));
        if (host.Contains("google.")) return Count(data, Get("q"), "utf-8", n => $"<div id=resultStats>找到约 {N(n)} 条结果<nobr></nobr></div><div id=\"ucs\"></div>");
        if (host.Contains("soso.")) return Soso(data, Get("w"));
        if (host.Contains("youdao.")) return Count(data, Get("q"), "utf-8", n => $"<h2 id=\"pt\">共约 {N(n)} 条结果</h2><ul id=\"results\" class=\"rz\"></ul>");
        if (host.Contains("sogou.")) return Sogou(data, Get("query"));
        if (host.Contains("yahoo.") && (site = data.Find(Get("p"))) != null)
            return (200, "gb2312", $"<ul id=\"result-details\"><li><span class=\"btn\">Pages ({N(site.Pages)})</span></li><li><span class=\"btn\"><a href=\"#\">Inlinks {N(site.Links)}</a></li></ul></div><div class=\"opt\"></div><div class=\"opt-list opt-left\"></div>");
        if (host.Contains("bing.")) return Count(data, Get("q"), "utf-8", n => $"<span class=\"sb_count\" id=\"count\">共 {N(n)} 条</span><span class=\"sc_bullet\">·</span>");
        if (host.Contains("dmoz.")) return Dmoz(data, Get("q"));
        if (host.Contains("hichina.") && (site = data.Find(Get("domain"))) != null)
            return (200, "utf-8", $"<pre>Domain Name: {site.Host.Replace("www.", "")}\nCreation Date:{site.Registered}\nExpiration Date:{DateTime.Parse(site.Registered).AddYears(20):yyyy-MM-dd}\n</pre>");
        if (host.Contains("ip138.") && (site = data.Find(Get("ip"))) != null)
            return (200, "gb2312", $"<html><body><h1><font color=\"blue\">{site.Host} >> {site.Ip}</font></h1></body></html>");
        if (host.Contains("brarilor.")) return (200, "gb2312", data.Version);
        if (host.Contains("proxy")) return ProxyList(data);
        if (host.Contains("forex")) return (200, "utf-8", "<ul class=\"brokers\">" + string.Concat(data.Search("外汇").Select(s =>
            $"<li><a href=\"http://{s.Host}/\">{s.Company}</a> 邮箱：{s.Email}</li>")) + "</ul>");
        if ((site = data.Find(host)) != null) return Company(site, uri.AbsolutePath);
        return (404, "utf-8", "<html><body>not found</body></html>");
    }

    /// <summary>Query parameters, decoded as UTF-8, or as GB18030 when they are not valid UTF-8.</summary>
    static Dictionary<string, string> Query(string query)
    {
        var result = new Dictionary<string, string>();
        foreach (string pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = eq < 0 ? pair : pair.Substring(0, eq);
            byte[] raw = Encoding.ASCII.GetBytes(eq < 0 ? "" : pair.Substring(eq + 1));
            byte[] bytes = WebUtility.UrlDecodeToBytes(raw, 0, raw.Length);
            string value;
            try { value = new UTF8Encoding(false, true).GetString(bytes); }
            catch (DecoderFallbackException) { value = Encoding.GetEncoding("gb18030").GetString(bytes); }
            result[key] = value;
        }
        return result;
    }

    /// <summary>The count an engine reports for "site:host" (pages) or "link:/domain:/inlink:host" (links).</summary>
    static int CountFor(WebData data, string query)
    {
        int colon = query.IndexOf(':');
        if (colon < 0) return data.Search(query).Count;
        Site site = data.Find(query.Substring(colon + 1));
        if (site == null) return 0;
        return query.StartsWith("site:") ? site.Pages : site.Links;
    }

    static (int, string, string) Count(WebData data, string query, string charset, Func<int, string> block)
    {
        int n = CountFor(data, query);
        return (200, charset, "<html><body>" + (n > 0 ? block(n) : "<p>没有找到结果</p>") + "</body></html>");
    }

    static (int, string, string) Baidu(WebData data, string query, string charset)
    {
        var found = data.Search(query);
        var sb = new StringBuilder($"<html><head><meta http-equiv=\"content-type\" content=\"text/html;charset={charset}\"><title>百度搜索_{query}</title></head><body>\n<div id=\"container\">\n");
        int id = 3001;
        foreach (Site s in found.Where(s => s.Ad == "L"))
            sb.Append($"<table id=\"{id++}\" class=\"ec_pp_f\"><tr><td><a href=\"http://{s.Host}/\"><font size=\"3\">{s.Company} {s.Phone}</font></a><br><font size=\"-1\">{s.Company}专营{string.Join("、", s.Keywords)}</font><br><font size=\"-1\" color=\"#008000\" style=\"margin-left:6px;\">{s.Host}/ {s.Crawled}</font><a href=\"#\">推广</a></td></tr></table>\n");
        int rank = 1;
        foreach (Site s in found)
            sb.Append($"<table cellpadding=\"0\" cellspacing=\"0\" class=\"result\" id=\"{rank++}\"><tr><td><h3 class=\"t\"><a href=\"http://{s.Host}/\">{s.Company}</a></h3><font size=\"-1\">{string.Join("、", s.Keywords)}<br><span class=\"g\">{s.Host}/ {s.Crawled} </span></font></td></tr></table>\n");
        sb.Append("</div>\n<div id=\"ec_im_container\"><div class=\"ec_title\">推广链接</div>");
        foreach (Site s in found.Where(s => s.Ad == "R"))
            sb.Append($"<div class=\"ec_item\"><a href=\"http://{s.Host}/\">{s.Company}</a><br>{string.Join("、", s.Keywords)} 电话：{s.Phone}<br>{s.Host}/</div><br>");
        sb.Append("<div class=\"r ec_bdtg\"></div></div>\n<div id=\"rs\"><table cellpadding=\"0\"><tr><th>相关搜索</th><td>");
        foreach (string k in data.Sites.SelectMany(s => s.Keywords).Distinct().Where(k => k != query && k.Contains(query) && query != ""))
            sb.Append($"<th><a href=\"/s?wd={WebUtility.UrlEncode(k)}\">{k}</a></th>");
        sb.Append("</td></tr></table></div>\n");
        int n = CountFor(data, query);
        sb.Append(n > 0 ? $"<p id=\"page\"><span class=\"nums\">找到相关结果约{N(n)}个</span></p>" : "<p id=\"page\"></p>");
        sb.Append("\n<div id=\"search\"><form action=\"/s\"><input name=\"wd\"></form></div></body></html>");
        return (200, charset, sb.ToString());
    }

    static (int, string, string) Haiphp(Site s)
    {
        if (s == null) return (200, "gbk", "<html><body>查询失败</body></html>");
        string[] cells = { "站内链接", N(s.Pages) + "&nbsp;详细查看", "百度收录", N(s.Pages), "谷歌收录", N(s.Pages), "百度反链", N(s.Links),
                           "谷歌反链", N(s.Links), N(s.Pages), N(s.Links), N(s.Links), N(s.Links) };
        return (200, "gbk", "<table class=\"prtable\"><tr>" + string.Concat(cells.Select(c => $"<td>{c}</td>")) + "</tr></table>\n<div class=\"left_site_content\"></div>");
    }

    static string GoogleApi(List<Site> found) =>
        "{\"responseData\": {\"results\":[" + string.Join(",", found.Select(s =>
            $"{{\"GsearchResultClass\":\"GwebSearch\",\"url\":\"http://{s.Host}/\",\"titleNoFormatting\":\"{s.Company}\",\"content\":\"{s.Company} 联系邮箱 {s.Email}\"}}")) + "]}}";

    static (int, string, string) Soso(WebData data, string query)
    {
        int n = CountFor(data, query);
        string list = query.Contains(':') ? "" : "<ol>" + string.Concat(data.Search(query).Select(s => $"<li><h3>{s.Company}</h3><p>邮箱：{s.Email}</p></li>")) + "</ol>";
        return (200, "gb2312", $"<html><body><div id=\"sInfo\">搜索到约 {N(n)} 项结果</div><div id=\"main\" >{list}</div></body></html>");
    }

    static (int, string, string) Sogou(WebData data, string query)
    {
        int n = CountFor(data, query);
        var sb = new StringBuilder($"<html><body><form><div class=\"resultstats\" ><span id=\"scd_num\">{N(n)}</span>条结果</div></form><form></form><div class=\"results\">");
        if (!query.Contains(':'))
            foreach (Site s in data.Search(query))
                sb.Append($"<div class=\"rb\"><h3>{s.Company}</h3><div class=\"ft\"><em><!--red_beg-->{s.Keywords[0]}<!--red_end--></em> 邮箱：{s.Email}</div><div class=\"fb\">{s.Host}</div></div>");
        return (200, "gb2312", sb.Append("</div></body></html>").ToString());
    }

    static (int, string, string) Dmoz(WebData data, string query)
    {
        var listed = data.Sites.Where(s => s.Listed && (data.Find(query) == s || s.Keywords.Contains(query))).ToList();
        if (listed.Count == 0) return (200, "utf-8", "<html><body><p>No Open Directory Project results found.</p></body></html>");
        return (200, "utf-8", $"<html><body><h2>Open Directory Categories</h2><h3>Open Directory Sites <small>(1-{listed.Count} of {listed.Count})</small></h3><ol>" +
            string.Concat(listed.Select(s => $"<li><a href=\"http://{s.Host}/\">{s.Company}</a></li>")) + "</ol></body></html>");
    }

    static (int, string, string) ProxyList(WebData data)
    {
        var sb = new StringBuilder("<html><body><table id=\"proxylist\"><tr><td>IP</td><td>端口</td><td>类型</td><td>查询</td><td>地址</td></tr>");
        foreach (Proxy p in data.Proxies)
            sb.Append($"<tr><td>{p.Ip}</td><td>{p.Port}</td><td>{p.Type}</td><td><a href=\"#\">whois</a></td><td>{p.Location}</td></tr>");
        return (200, "gb2312", sb.Append("</table></body></html>").ToString());
    }

    static (int, string, string) Company(Site s, string path)
    {
        if (path.StartsWith("/contact"))
            return (200, "gb2312", $"<html><head><meta charset=\"gb2312\"><title>联系我们-{s.Company}</title></head><body><p>{s.Company}</p><p>地址：{s.Company}总部</p><p>电话：{s.Phone}</p><p>邮箱：{s.Email}</p></body></html>");
        return (200, "gb2312", $"<html><head><meta http-equiv=\"content-type\" content=\"text/html;charset=gb2312\"><title>{s.Company}</title></head><body>" +
            $"<p>{string.Join("、", s.Keywords)}</p><a href=\"contact.html\">联系我们</a><p>版权所有 {s.Company} 电话：{s.Phone} 邮箱：{s.Email}</p></body></html>");
    }
}
