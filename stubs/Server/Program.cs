// Stand-in for the building-automation server the app logs on to: its SOAP data-exchange web
// services (the BWS and EWS paths) and its graphics pages, over HTTPS on localhost. It works from
// data.json, keeps its state in memory and answers in the namespace each request used.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

string dir = typeof(Item).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ProjectDir").Value;
var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(dir, "data.json")),
	new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true });
// The graphics pages carry the title the app's GraphicsWebClient waits for.
string title = Regex.Match(File.ReadAllText(Path.Combine(dir, "../../EVVOVEL/src/Droid/GraphicsWebClient.cs")), "PageTitle = \"([^\"]*)\"").Groups[1].Value;
var cert = X509Certificate2.CreateFromPemFile(Path.Combine(dir, "localhost.crt"), Path.Combine(dir, "localhost.key"));

string[] containerTypes = { "server", "folder", "device", "graphic", "schedule", "calendar" };
var byId = new Dictionary<string, Item>();
void Index(Item item) { byId[item.Id] = item; item.Items?.ForEach(Index); }
Index(data.Root);
data.Properties.ForEach(Index);

// Trend samples are stamped back from the time the server starts, one per interval.
var start = DateTime.UtcNow.AddTicks(-(DateTime.UtcNow.Ticks % TimeSpan.TicksPerSecond));
var samples = byId.Values.Where(i => i.Type == "trendlog").ToDictionary(i => i.Id, i =>
{
	double value = double.Parse(byId[i.Source].Value, CultureInfo.InvariantCulture);
	return Enumerable.Range(0, i.Count).Select(n => (Time: start.AddMinutes(-n * i.Interval), Value: Math.Round(value + Math.Sin(n / 4.0), 2))).ToList();
});
foreach (var a in data.Alarms)
{
	a.Occurred = a.Transition = start.AddMinutes(-a.MinutesAgo);
}
// Every alarm's source has an alarm point watching it; those the tree lacks are indexed outside it.
foreach (var a in data.Alarms.Where(a => !byId.Values.Any(i => i.Type == "alarmpoint" && i.Source == a.Source)).ToList())
{
	Index(new Item { Id = a.Source + " Alarm", Name = a.Message, Type = "alarmpoint", Source = a.Source, State = a.State });
}

var sessions = new Dictionary<string, string>();
var webSessions = new HashSet<string>();
int lastUpdate = 1;
object gate = new object();

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k =>
{
	k.ConfigureHttpsDefaults(h => h.ServerCertificate = cert);
	if (builder.Configuration["port"] != null || builder.Configuration["urls"] == null)
	{
		k.ListenLocalhost(int.Parse(builder.Configuration["port"] ?? "8443"), l => l.UseHttps());
	}
});
var app = builder.Build();
app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("listening on " + string.Join(" ", app.Urls)));

app.MapPost("/{**path}", async c =>
{
	string body = await new StreamReader(c.Request.Body).ReadToEndAsync();
	if (!c.Request.Path.Value.EndsWith("/DataExchange"))
	{
		c.Response.StatusCode = 404;
		return;
	}
	XElement answer;
	string cookie;
	lock (gate)
	{
		string sid = c.Request.Cookies["SID"];
		if (sid == null || !sessions.ContainsKey(sid))
		{
			string user = BasicUser(c.Request.Headers.Authorization);
			if (user == null)
			{
				c.Response.StatusCode = 401;
				c.Response.Headers.WWWAuthenticate = "Basic realm=\"stand-in\"";
				return;
			}
			sid = Guid.NewGuid().ToString("N");
			sessions[sid] = user;
		}
		cookie = "SID=" + sid;
		XElement op;
		try
		{
			op = XDocument.Parse(body).Descendants().First(e => e.Parent?.Name.LocalName == "Body");
			answer = Answer(op, op.Name.Namespace, sid, ref cookie);
		}
		catch (BadHttpRequestException e)
		{
			c.Response.StatusCode = e.StatusCode;
			return;
		}
		catch (Exception)
		{
			c.Response.StatusCode = 400;
			return;
		}
		// Every answer element takes the request's namespace.
		foreach (var e in answer.DescendantsAndSelf())
		{
			e.Name = op.Name.Namespace + e.Name.LocalName;
		}
	}
	XNamespace soap = "http://www.w3.org/2003/05/soap-envelope";
	var envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", answer));
	c.Response.Headers.SetCookie = cookie;
	c.Response.ContentType = "text/xml; charset=utf-8";
	await c.Response.WriteAsync(envelope.ToString(SaveOptions.DisableFormatting));
});

// Graphics: a browser without a web session goes to the login page, which starts one. A session
// serves one page: the app logs in for each page it opens and shows it on the load after the login.
// A graphic links to another page, which a browser that has logged in gets without a new login.
app.MapGet("/gwt.html", c =>
{
	lock (gate)
	{
		if (!webSessions.Remove(c.Request.Cookies["WSID"] ?? ""))
		{
			c.Response.Redirect("/login.html");
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
	return Html(c, "<p id=\"graphic\"></p><script>document.getElementById('graphic').textContent = decodeURIComponent(location.hash).split('<>').pop();</script>"
		+ "<a href=\"/pages/Site%20Overview\">Site Overview</a>");
});
app.MapGet("/pages/{name}", c =>
{
	if (c.Request.Cookies["WSID"] == null)
	{
		c.Response.Redirect("/login.html");
		return System.Threading.Tasks.Task.CompletedTask;
	}
	return Html(c, "<h1>" + WebUtility.HtmlEncode((string)c.Request.RouteValues["name"]) + "</h1>");
});
app.MapGet("/login.html", c =>
{
	StartWebSession(c);
	return Html(c, "<script>function send(user, password, domain, flag) { var r = new XMLHttpRequest(); r.open('POST', '/login.html', false);"
		+ " r.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');"
		+ " r.send('user=' + encodeURIComponent(user) + '&password=' + encodeURIComponent(password)); }</script>");
});
app.MapPost("/login.html", async c =>
{
	var form = await c.Request.ReadFormAsync();
	if (data.Users.TryGetValue(form["user"].ToString(), out var password) && password == form["password"])
	{
		StartWebSession(c);
	}
	else
	{
		c.Response.StatusCode = 401;
	}
});

app.Run();

void StartWebSession(HttpContext c)
{
	string wsid = Guid.NewGuid().ToString("N");
	lock (gate)
	{
		webSessions.Add(wsid);
	}
	c.Response.Headers.SetCookie = "WSID=" + wsid + "; path=/";
}

System.Threading.Tasks.Task Html(HttpContext c, string body)
{
	c.Response.ContentType = "text/html; charset=utf-8";
	return c.Response.WriteAsync("<!DOCTYPE html><html><head><title>" + WebUtility.HtmlEncode(title) + "</title></head><body>" + body + "</body></html>");
}

string BasicUser(string header)
{
	if (header == null || !header.StartsWith("Basic "))
	{
		return null;
	}
	string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2);
	return pair.Length == 2 && data.Users.TryGetValue(pair[0], out var password) && password == pair[1] ? pair[0] : null;
}

XElement Answer(XElement op, XNamespace ns, string sid, ref string cookie)
{
	var ids = op.Descendants(ns + "Id").Select(e => e.Value).ToList();
	string Text(string name) => op.Descendants(ns + name).FirstOrDefault()?.Value;
	switch (op.Name.LocalName)
	{
		case "RegisterServiceRequest":
			if (Text("Mode") == "1")
			{
				// Log-off ends the session: the next request needs a new log-on.
				sessions.Remove(sid);
				cookie = "SID=";
			}
			else if (Text("Mode") != "0")
			{
				throw new BadHttpRequestException("mode", 400);
			}
			return E("RegisterServiceResponse");
		case "GetWebServiceInformationRequest":
			return E("GetWebServiceInformationResponse", E("GetWebServiceInformationSystem", E("Version", data.Version)));
		case "GetContainerItemsRequest":
			var container = ids[0] == "" ? data.Root : byId.GetValueOrDefault(ids[0]);
			if (container?.Items == null)
			{
				throw new BadHttpRequestException("container", 404);
			}
			var children = container.Items;
			return E("GetContainerItemsResponse", E("GetContainerItemsItems", E("ContainerItem", Head(container), E("Items",
				Group("ContainerItems", children.Where(i => containerTypes.Contains(i.Type)).Select(i => E("ContainerItem", Head(i)))),
				Group("ValueItems", children.Where(IsValue).Select(i => ValueItem(i, i.Id))),
				Group("HistoryItems", children.Where(i => i.Type == "trendlog").Select(i => E("HistoryItem", Head(i), E("ValueItemId", i.Source)))),
				Group("AlarmItems", children.Where(i => i.Type == "alarmpoint").Select(AlarmItem))))));
		case "GetItemsRequest":
			// "x|regexp" asks for the value pattern too: the answer's Id is then "x|regexp=PATTERN".
			return E("GetItemsResponse", E("GetItemsItems", E("ValueItems", ids.Select(id =>
			{
				bool regexp = id.EndsWith("|regexp");
				var item = byId.GetValueOrDefault(regexp ? id.Substring(0, id.Length - 7) : id);
				return item == null || !IsValue(item) ? null : ValueItem(item, item.Id + (regexp && item.Regexp != null ? "|regexp=" + item.Regexp : ""));
			})),
				// An alarm event names the point it watches; the alarm points on an asked item come
				// too, so the client finds the alarm's source (ValueItemId).
				Group("AlarmItems", byId.Values.Where(i => i.Type == "alarmpoint" && (ids.Contains(i.Source) || ids.Contains(i.Source + "|regexp")))
					.Select(AlarmItem))));
		case "GetValuesRequest":
			return E("GetValuesResponse", E("GetValuesItems", ids.Select(id => byId.GetValueOrDefault(id)).Where(i => i != null && IsValue(i))
				.Select(i => E("ValueItem", E("Id", i.Id), E("Value", i.Value), E("State", i.State)))));
		case "SetValuesRequest":
			return E("SetValuesResponse", E("SetValuesResults", op.Descendants(ns + "ValueItem").Select(v =>
			{
				var item = byId.GetValueOrDefault((string)v.Element(ns + "Id"));
				int.TryParse((string)v.Element(ns + "ForceValue"), out int force);
				// ForceValue is the state the value gets: 0 sets it, 2 forces it.
				bool ok = item != null && IsValue(item) && (force == 0 ? item.Writeable : item.Forceable);
				if (ok)
				{
					item.Value = (string)v.Element(ns + "Value");
					item.State = force;
				}
				return E("Result", E("Id", (string)v.Element(ns + "Id")), E("Success", ok ? "true" : "false"));
			})));
		case "GetAlarmEventsRequest":
			return AlarmEvents("GetAlarmEvents", 0, Text("MoreDataRef"), false);
		case "GetUpdatedAlarmEventsRequest":
			var since = Regex.Match(Text("LastUpdate") ?? "", @"^LU-(\d+)$");
			return AlarmEvents("GetUpdatedAlarmEvents", since.Success ? int.Parse(since.Groups[1].Value) : int.MaxValue, Text("MoreDataRef"), !since.Success);
		case "AcknowledgeAlarmEventsRequest":
			foreach (string id in ids)
			{
				var alarm = data.Alarms.Find(a => a.Id == (id.Contains('|') ? id.Substring(0, id.LastIndexOf('|')) : id));
				if (alarm != null && alarm.State != 2)
				{
					alarm.State = 2;
					alarm.Seq++;
					alarm.Transition = DateTime.UtcNow;
					alarm.Changed = ++lastUpdate;
				}
			}
			return E("AcknowledgeAlarmEventsResponse");
		case "GetHistoryRequest":
			if (!samples.TryGetValue(ids[0], out var trend))
			{
				throw new BadHttpRequestException("trend", 404);
			}
			// Records run from TimeFrom towards TimeTo, so a later TimeFrom gives the newest first.
			var from = DateTime.Parse(Text("TimeFrom"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
			var to = DateTime.Parse(Text("TimeTo"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
			var records = trend.Where(s => s.Time >= (from < to ? from : to) && s.Time <= (from < to ? to : from)).OrderBy(s => from < to ? s.Time.Ticks : -s.Time.Ticks).ToList();
			var offset = Regex.Match(Text("MoreDataRef") ?? "", @"^H-(\d+)$");
			int first = offset.Success ? int.Parse(offset.Groups[1].Value) : 0;
			bool more = first + data.HistoryPageSize < records.Count;
			return E("GetHistoryResponse",
				E("GetHistoryParameter", E("MoreDataRef", more ? "H-" + (first + data.HistoryPageSize) : ""), E("MoreDataAvailable", more ? "true" : "false")),
				E("GetHistoryHistoryRecords", E("List", records.Skip(first).Take(data.HistoryPageSize).Select(s =>
					E("HistoryRecord", E("Value", s.Value.ToString(CultureInfo.InvariantCulture)), E("State", 0), E("TimeStamp", Iso(s.Time)))))));
		default:
			throw new BadHttpRequestException("operation", 400);
	}
}

// Alarm events changed after "since", a page at a time. MoreDataRef "MD-offset-since" asks for a
// later page; LastUpdate "LU-n" is the change count the next update asks from.
XElement AlarmEvents(string name, int since, string moreDataRef, bool needsRefresh)
{
	var page = Regex.Match(moreDataRef ?? "", @"^MD-(\d+)-(\d+)$");
	int first = page.Success ? int.Parse(page.Groups[1].Value) : 0;
	since = page.Success ? int.Parse(page.Groups[2].Value) : since;
	var changed = data.Alarms.Where(a => a.Changed > since).ToList();
	bool more = first + data.AlarmPageSize < changed.Count;
	return E(name + "Response",
		E(name + "Parameter", E("MoreDataRef", more ? "MD-" + (first + data.AlarmPageSize) + "-" + since : ""), E("LastUpdate", "LU-" + lastUpdate), E("NeedsRefresh", needsRefresh ? "true" : "false")),
		E(name + "AlarmEvents", changed.Skip(first).Take(data.AlarmPageSize).Select(a => E("AlarmEvent",
			E("ID", a.Id + "|" + a.Seq), E("State", a.State), E("Acknowledgeable", a.State != 2 ? "true" : "false"),
			E("TimeStampOccurrence", Iso(a.Occurred)), E("TimeStampTransition", Iso(a.Transition)), E("Priority", a.Priority),
			E("Type", a.Type), E("Message", a.Message), E("SourceID", a.Source), E("SourceName", a.Source.Split('/').Last())))));
}

bool IsValue(Item i) => !containerTypes.Contains(i.Type) && i.Type != "trendlog" && i.Type != "alarmpoint";

object[] Head(Item i) => new object[] { E("Id", i.Id), E("Name", i.Name), E("Description", i.Description), E("Type", i.Type) };

XElement ValueItem(Item i, string id) => E("ValueItem", E("Id", id), E("Name", i.Name), E("Description", i.Description), E("Value", i.Value),
	E("State", i.State), E("Type", i.Type), i.Unit == null ? null : E("Unit", i.Unit), E("Writeable", i.Writeable ? "true" : "false"),
	E("Forceable", i.Forceable ? "true" : "false"),
	i.Enums == null ? null : E("Enums", i.Enums.Select(kv => E("Enum", E("Value", kv.Key), E("Text", kv.Value)))));

XElement AlarmItem(Item i) => E("AlarmItem", Head(i), E("ValueItemId", i.Source), E("State", i.State));

XElement Group(string name, IEnumerable<XElement> items) => items.Any() ? E(name, items) : null;

string Iso(DateTime time) => time.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

// Elements are built without a namespace; the answer gets the request's namespace at the end.
static XElement E(string name, params object[] content) => new XElement(name, content);

class Data
{
	public Dictionary<string, string> Users;
	public string Version;
	public int AlarmPageSize;
	public int HistoryPageSize;
	public Item Root;
	public List<Item> Properties;
	public List<AlarmEvent> Alarms;
}

class Item
{
	public string Id, Name, Description, Type, Unit, Value, Regexp, Source;
	public int State, Interval, Count;
	public bool Writeable, Forceable;
	public Dictionary<string, string> Enums;
	public List<Item> Items;
}

class AlarmEvent
{
	public string Id, Type, Message, Source;
	public int State, Priority, MinutesAgo;
	public int Seq = 1, Changed = 1;
	public DateTime Occurred, Transition;
}
