// Stand-in for the vendor's analysis and licence server, which can't be had here: answers each
// operation of QuataRa.ServerUtils on 127.0.0.1, computed from what it is sent. As a licence server
// it always refuses; its analysis is a plain stand-in that marks the critical tasks of the project.
// Usage: mono ZentanixServer.exe <port>
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace ZentanixServer
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, DateTime> installTimes = new ConcurrentDictionary<string, DateTime>();
        private readonly ConcurrentDictionary<string, Analysis> analyses = new ConcurrentDictionary<string, Analysis>();
        public string BaseAddress { get; }

        private class Analysis
        {
            public string Project;
            public List<string[]> Tasks;    // ID, Name, text, flag
            public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public DateTime Timestamp = DateTime.UtcNow;
        }

        public Server(int port)
        {
            BaseAddress = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseAddress + "/");
        }

        public static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]));
            server.Start();
            Console.WriteLine("ZENTANIX server stand-in listening on " + server.BaseAddress);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Handle(context));
                    }
                    catch (Exception) when (!listener.IsListening) { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            string type = "application/json";
            byte[] body;
            try
            {
                body = Answer(context.Request, ref status, ref type);
            }
            catch (Exception ex)
            {
                status = 500;
                type = "text/plain";
                body = Encoding.UTF8.GetBytes(ex.Message);
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        private static byte[] Json(object value)
        {
            return Text(new JavaScriptSerializer().Serialize(value));
        }

        private byte[] Answer(HttpListenerRequest request, ref int status, ref string type)
        {
            string[] parts = request.Url.AbsolutePath.Trim('/').Split('/');
            string path = string.Join("/", parts.Take(3));
            Analysis analysis = null;
            if (parts[0] == "ZENTANIX" && parts.Length > 1)
                analyses.TryGetValue(parts[parts.Length == 2 ? 1 : 2], out analysis);

            if (path == "client/api/get_info")
            {
                string deviceId = request.QueryString["device_id"];
                DateTime installed = installTimes.GetOrAdd(deviceId ?? "", DateTime.Today);
                return Json(new Dictionary<string, object>
                {
                    ["device_id"] = deviceId,
                    ["install_time"] = installed.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    ["expiration_date"] = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    ["computer_active"] = true,
                    ["premium"] = false,
                    ["expired"] = true,
                });
            }
            if (path == "client/api/link")
            {
                status = 403;
                return Json(new Dictionary<string, object> { ["error"] = "License key refused." });
            }
            if (path == "client/api/unlink" || request.Url.AbsolutePath == "/client/api/operation/zentanix_go/")
            {
                string form = new StreamReader(request.InputStream).ReadToEnd();
                status = string.IsNullOrEmpty(HttpUtility.ParseQueryString(form)["device_id"]) ? 400 : 200;
                return Json(new Dictionary<string, object> { ["ok"] = status == 200 });
            }
            if (path.StartsWith("ZENTANIX/raw_upload/"))
                return Upload(request);
            if (analysis != null && parts[1] == "get_analysis_state")
                return Json(new Dictionary<string, object>
                {
                    ["dirname"] = parts[2],
                    ["timestamp"] = analysis.Timestamp.ToString("yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'", CultureInfo.InvariantCulture),
                    ["state"] = 3,  // SUCCESSED
                    ["analysis_type"] = 0,  // ZENTANIX_ANALYSIS
                    ["report_url"] = "/ZENTANIX/files/" + parts[2] + "/Report.htm",
                    ["tabbed_report_url"] = "/ZENTANIX/files/" + parts[2] + "/TabbedReport.htm",
                    ["zentanix_file_url"] = "/ZENTANIX/files/" + parts[2] + "/analysis.zentanix",
                });
            type = "text/html; charset=utf-8";
            if (analysis != null && parts[1] == "get_analysis_progress")
                return Text("100%");
            if (analysis != null && parts[1] == "files" && parts.Length == 4 && analysis.Files.ContainsKey(parts[3]))
                return analysis.Files[parts[3]];
            if (analysis != null && parts.Length == 2)
                return Report(analysis, "ZENTANIX analysis wizard");
            if (request.Url.AbsolutePath == "/")
                return Text("<html><body><h1>ZENTANIX server stand-in</h1><p>Upload the project as a zipped Microsoft Project XML file.</p></body></html>");
            status = 404;
            return Text("Not found");
        }

        private byte[] Upload(HttpListenerRequest request)
        {
            try
            {
                var analysis = Analyse(ReadMultipartFile(request));
                string dirname = Guid.NewGuid().ToString();
                analyses[dirname] = analysis;
                return Json(new Dictionary<string, object> { ["dirname"] = dirname });
            }
            catch (Exception ex)
            {
                return Json(new Dictionary<string, object>
                {
                    ["error"] = "The upload is not a zipped Microsoft Project XML file: " + ex.Message + "\n",
                    ["resolve_link"] = BaseAddress + "/",
                });
            }
        }

        /// <summary>
        /// The file part of the multipart/form-data body that WebClient.UploadFile sends.
        /// </summary>
        private static byte[] ReadMultipartFile(HttpListenerRequest request)
        {
            var memory = new MemoryStream();
            request.InputStream.CopyTo(memory);
            byte[] data = memory.ToArray();
            Encoding latin1 = Encoding.GetEncoding(28591);
            string text = latin1.GetString(data);
            string boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            int start = text.IndexOf("\r\n\r\n", text.IndexOf(boundary, StringComparison.Ordinal), StringComparison.Ordinal) + 4;
            int end = text.IndexOf("\r\n" + boundary, start, StringComparison.Ordinal);
            return data.Skip(start).Take(end - start).ToArray();
        }

        private static Analysis Analyse(byte[] zipBytes)
        {
            XDocument xml;
            using (var zip = new ZipArchive(new MemoryStream(zipBytes)))
            using (Stream stream = zip.Entries.First(e => e.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).Open())
                xml = XDocument.Load(stream);
            XNamespace ns = xml.Root.Name.Namespace;
            Func<XElement, string, string> value = (e, name) => (string)e.Element(ns + name) ?? "";
            var analysis = new Analysis
            {
                Project = value(xml.Root, "Name"),
                Tasks = xml.Root.Element(ns + "Tasks").Elements(ns + "Task").Where(t => value(t, "ID") != "0")
                    .Select(t => value(t, "Critical") == "1"
                        ? new[] { value(t, "ID"), value(t, "Name"), "ZENTANIX-CRITICAL", "1" }
                        : new[] { value(t, "ID"), value(t, "Name"), "ZENTANIX-OK", "0" }).ToList(),
            };
            var zentanix = new StringBuilder(analysis.Project + "\r\n" + analysis.Tasks.Count + ",9,1\r\n");
            foreach (string[] task in analysis.Tasks)
                zentanix.Append(task[0] + "," + task[2] + "," + task[3] + "\r\n");
            analysis.Files["analysis.zentanix"] = Encoding.GetEncoding(1255).GetBytes(zentanix.ToString());
            analysis.Files["Report.htm"] = Report(analysis, "ZENTANIX Report");
            analysis.Files["TabbedReport.htm"] = Report(analysis, "ZENTANIX Tabbed Report");
            return analysis;
        }

        private static byte[] Report(Analysis analysis, string title)
        {
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body><h1>" + title + ": " +
                HttpUtility.HtmlEncode(analysis.Project) + "</h1><table border=\"1\"><tr><th>ID</th><th>Task</th><th>ZENTANIX</th><th>Critical</th></tr>");
            foreach (string[] task in analysis.Tasks)
                html.Append("<tr><td>" + task[0] + "</td><td>" + HttpUtility.HtmlEncode(task[1]) + "</td><td>" + task[2] + "</td><td>" + task[3] + "</td></tr>");
            return Text(html.Append("</table></body></html>").ToString());
        }
    }
}
