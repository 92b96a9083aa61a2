// Stand-in for the add-in's backend server: the gfast-style API (/api/v1/...), the SMS gateway (/sms),
// the AI proxy (/ai/gpt3, /ai/chatgpt) and attachment downloads, on http://127.0.0.1:<port>/.
// Data lives in memory, seeded from seed.json; the program keeps it in data.json beside its binary (sessions aside)
// and loads it at start, so deleting data.json starts afresh. Every request and what it stored is printed to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new Server(keep: true);
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 8808);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>In-memory backend. Tests may read or add rows in the lists (lock the server while the listener runs).</summary>
    public class Server
    {
        public List<JObject> Users, Versions, Schemes, OperLogs, Subscriptions, Cpus, Feedbacks, GptRecords;
        public List<JObject> SmsSent = new List<JObject>();
        public Dictionary<string, byte[]> Uploads = new Dictionary<string, byte[]>();
        public Dictionary<string, JObject> Tokens = new Dictionary<string, JObject>();
        public string DataDir, DataFile;
        public int Port;
        HttpListener listener;

        /// <summary>With keep, what is stored is kept in data.json in dataDir and loaded from it at the next start.</summary>
        public Server(string dataDir = null, bool keep = false)
        {
            DataDir = dataDir ?? Path.GetDirectoryName(typeof(Server).Assembly.Location);
            DataFile = keep ? Path.Combine(DataDir, "data.json") : null;
            bool kept = DataFile != null && File.Exists(DataFile);
            Console.WriteLine(kept ? $"Data from {DataFile} (delete it to start afresh)" : "Data from seed.json");
            var seed = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(kept ? DataFile : Path.Combine(DataDir, "seed.json")), Settings);
            List<JObject> L(string key) => seed[key]?.Children<JObject>().ToList() ?? new List<JObject>();
            Users = L("users"); Versions = L("versions"); Schemes = L("schemes"); OperLogs = L("operLogs");
            Subscriptions = L("subscriptions"); Cpus = L("cpus"); Feedbacks = L("feedbacks"); GptRecords = L("gptRecords");
            foreach (var up in seed["uploads"]?.Children<JProperty>() ?? Enumerable.Empty<JProperty>())
                Uploads[up.Name] = Convert.FromBase64String((string)up.Value);
            // attachFiles/previewFiles go out as JSON text holding the array; size is the file's length.
            foreach (var row in Versions.Concat(Schemes))
                foreach (var key in new[] { "attachFiles", "previewFiles" })
                    if (row[key] is JArray files)
                    {
                        foreach (var f in files)
                        {
                            var path = Path.Combine(DataDir, (string)f["url"]);
                            f["size"] = File.Exists(path) ? (int)new FileInfo(path).Length : 0;
                        }
                        row[key] = files.ToString(Formatting.None);
                    }
        }

        /// <summary>Writes what is stored (not the sessions) to the data file, when there is one.</summary>
        void Save()
        {
            if (DataFile == null) return;
            var data = new JObject();
            foreach (var (key, rows) in new[] { ("users", Users), ("versions", Versions), ("schemes", Schemes), ("operLogs", OperLogs),
                ("subscriptions", Subscriptions), ("cpus", Cpus), ("feedbacks", Feedbacks), ("gptRecords", GptRecords) })
                data[key] = new JArray(rows);
            data["uploads"] = new JObject(Uploads.Select(u => new JProperty(u.Key, Convert.ToBase64String(u.Value))));
            File.WriteAllText(DataFile, data.ToString());
        }

        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        static string Now => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        public void Start(int port = 8808)
        {
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            Console.WriteLine($"Backend stand-in listening on http://127.0.0.1:{port}/");
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        /// <summary>Adds a subscription row (startDate/endDate yyyy-MM-dd) for the user with id memberID.</summary>
        public JObject AddSubscription(object memberID, string startDate, string endDate, int productID = 1)
        {
            var row = new JObject { ["memberID"] = JToken.FromObject(memberID), ["productID"] = productID, ["startDate"] = startDate, ["endDate"] = endDate };
            lock (this) Store(Subscriptions, row, "hySubscriptions");
            return row;
        }

        void Loop()
        {
            var l = listener;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); } catch { break; }
                lock (this)
                {
                    try { Handle(ctx); }
                    catch (Exception ex)
                    {
                        Console.WriteLine("  error: " + ex);
                        try { Write(ctx.Response, 500, Env(500, ex.Message, null)); } catch { }
                    }
                }
            }
        }

        class Req
        {
            public string Method, Path, ContentType, Body;
            public byte[] Bytes;
            public Dictionary<string, string> Query, Form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public JObject Json, User;
            public string P(string k) => Query.TryGetValue(k, out var v) || Form.TryGetValue(k, out v) ? v
                : Json?.GetValue(k, StringComparison.OrdinalIgnoreCase)?.ToString();
        }

        static Dictionary<string, string> ParseQs(string s)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in (s ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                string Dec(string x) => Uri.UnescapeDataString(x.Replace('+', ' '));
                d[Dec(i < 0 ? pair : pair.Substring(0, i))] = i < 0 ? "" : Dec(pair.Substring(i + 1));
            }
            return d;
        }

        void Handle(HttpListenerContext ctx)
        {
            var q = ctx.Request;
            string raw = q.RawUrl;
            if (raw.Any(c => c > 0x7f)) raw = Encoding.UTF8.GetString(Encoding.GetEncoding(28591).GetBytes(raw)); // unescaped UTF-8 (curl)
            int qm = raw.IndexOf('?');
            var r = new Req
            {
                Method = q.HttpMethod,
                Path = Uri.UnescapeDataString(qm < 0 ? raw : raw.Substring(0, qm)).Trim().TrimStart('/'),
                Query = ParseQs(qm < 0 ? "" : raw.Substring(qm + 1)),
                ContentType = q.ContentType ?? "",
            };
            using (var ms = new MemoryStream()) { q.InputStream.CopyTo(ms); r.Bytes = ms.ToArray(); }
            bool multipart = r.ContentType.Contains("multipart/");
            r.Body = multipart ? $"<{r.Bytes.Length} bytes>" : Encoding.UTF8.GetString(r.Bytes);
            if (!multipart && r.ContentType.Contains("json") || r.Body.TrimStart().StartsWith("{"))
                r.Json = JsonConvert.DeserializeObject<JObject>(r.Body, Settings);
            else if (r.ContentType.Contains("x-www-form-urlencoded"))
                r.Form = ParseQs(r.Body);
            string auth = q.Headers["Authorization"] ?? "";
            if (auth.StartsWith("Bearer ")) Tokens.TryGetValue(auth.Substring(7).Trim(), out r.User);
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {r.Method} /{r.Path}{(qm < 0 ? "" : raw.Substring(qm))} {r.Body}".TrimEnd());

            if (!(r.Path.StartsWith("api/") || r.Path == "sms" || r.Path.StartsWith("ai/")))
            {
                Download(ctx.Response, r.Path);
                return;
            }
            var reply = Route(r);
            if (r.Method != "GET") Save();
            if (reply == null) Write(ctx.Response, 404, Env(404, "接口不存在：/" + r.Path, null));
            else Write(ctx.Response, 200, reply);
        }

        JObject Route(Req r)
        {
            switch (r.Path)
            {
                case "api/v1/system/login": return Login(r);
                case "sms": return Sms(r);
                case "ai/gpt3":
                case "ai/chatgpt": return Ai(r);
            }
            if (r.User == null) return Env(401, "token无效或已过期，请重新登录", null);
            switch (r.Path)
            {
                case "api/v1/system/personal/getPersonalInfo":
                    return Env(0, "成功", new JObject { ["user"] = UserOut(r.User), ["roles"] = new JArray(), ["deptName"] = "" });
                case "api/v1/system/user/add": return AddUser(r.Json ?? new JObject());
                case "api/v1/system/user/list":
                    var users = Filter(Users, r, "mobile", "userName").Select(UserOut).ToList();
                    return Env(0, "成功", new JObject { ["currentPage"] = 1, ["total"] = users.Count, ["userList"] = new JArray(users) });
                case "api/v1/system/user/resetPwd":
                    var u = Users.FirstOrDefault(x => (string)x["id"] == r.P("userId"));
                    if (u == null || string.IsNullOrEmpty(r.P("password"))) return Env(1, "用户不存在或密码为空", null);
                    u["password"] = r.P("password");
                    Console.WriteLine($"  stored: password of user {u["id"]} ({u["userName"]}) reset");
                    return Env(0, "重置成功", null);
                case "api/v1/system/sysProductVersion/list":
                    return Page(Filter(Versions, r, "productName", "productVersion", "isEnabled").OrderByDescending(x => (int)x["id"]));
                case "api/v1/system/sysProductVersion/add": return AddVersion(r);
                case "api/v1/system/sysProductVersion/edit": return Edit(Versions, r.Json, "sysProductVersion");
                case "api/v1/system/sysUserCpu/list":
                    return Page(Filter(Cpus, r, "userName", "userNickname", "cpuId", "isEnabled").OrderByDescending(x => (int)x["id"]));
                case "api/v1/system/sysUserCpu/add":
                    return Store(Cpus, new JObject { ["userName"] = r.P("userName"), ["userNickname"] = r.P("userNickname"), ["cpuId"] = r.P("cpuId"), ["isEnabled"] = r.P("isEnabled") ?? "1" }, "sysUserCpu");
                case "api/v1/system/pdtOperLog/add":
                    var log = (JObject)(r.Json ?? new JObject()).DeepClone();
                    if (string.IsNullOrEmpty((string)log["operTime"])) log["operTime"] = Now;
                    return Store(OperLogs, log, "pdtOperLog");
                case "api/v1/system/pdtOperLog/list":
                    return Page(Filter(OperLogs, r, "title", "operName").OrderByDescending(x => (string)x["operTime"]).ThenByDescending(x => (int)x["id"]));
                case "api/v1/hy/hySubscriptions/list":
                    // The add-in reads the last row as the current subscription.
                    return Page(Filter(Subscriptions, r, "memberID", "productID").OrderBy(x => (string)x["endDate"]));
                case "api/v1/scheme/scheme/list":
                    string name = (r.P("name") ?? "").Replace("%", "");
                    return Page(Schemes.Where(x => ((string)x["name"] ?? "").Contains(name)).OrderByDescending(x => (int)x["id"]));
                case "api/v1/scheme/scheme/edit": return Edit(Schemes, r.Json, "scheme");
                case "api/v1/system/userFeedback/add": return Store(Feedbacks, (JObject)(r.Json ?? new JObject()).DeepClone(), "userFeedback");
                case "api/v1/system/gptRecord/add": return Store(GptRecords, (JObject)(r.Json ?? new JObject()).DeepClone(), "gptRecord");
                case "api/v1/system/upload/singleFile": return Upload(r);
            }
            return null;
        }

        static JObject Env(int code, string message, JToken data) =>
            new JObject { ["code"] = code, ["message"] = message, ["data"] = data ?? JValue.CreateNull() };

        static JObject Page(IEnumerable<JObject> rows)
        {
            var list = rows.ToList();
            return Env(0, "成功", new JObject { ["currentPage"] = 1, ["total"] = list.Count, ["list"] = new JArray(list) });
        }

        // Rows whose fields equal every filter parameter that the request gives.
        static IEnumerable<JObject> Filter(List<JObject> rows, Req r, params string[] keys) =>
            rows.Where(x => keys.All(k => string.IsNullOrEmpty(r.P(k)) || (string)x[k] == r.P(k)));

        static JObject UserOut(JObject u)
        {
            var o = (JObject)u.DeepClone();
            o.Remove("password");
            return o;
        }

        static int NextId(List<JObject> rows) => rows.Count == 0 ? 1 : rows.Max(x => (int)x["id"]) + 1;

        static JObject Store(List<JObject> rows, JObject row, string what)
        {
            row["id"] = NextId(rows);
            if (row["createdAt"] == null) row["createdAt"] = Now;
            if (row["updatedAt"] == null) row["updatedAt"] = Now;
            rows.Add(row);
            Console.WriteLine($"  stored {what}: {row.ToString(Formatting.None)}");
            return Env(0, "添加成功", null);
        }

        JObject Login(Req r)
        {
            var u = Users.FirstOrDefault(x => (string)x["userName"] == r.P("username") && (string)x["password"] == r.P("password"));
            if (u == null)
            {
                Console.WriteLine($"  sign-in of \"{r.P("username")}\" refused");
                return Env(1, "账号或密码错误", null);
            }
            string token = Guid.NewGuid().ToString("N");
            Tokens[token] = u;
            Console.WriteLine($"  stored token for {u["userName"]}: {token}");
            return Env(0, "登录成功", new JObject
            {
                ["userInfo"] = UserOut(u), ["token"] = token, ["menuList"] = new JArray(), ["permissions"] = new JArray()
            });
        }

        JObject AddUser(JObject j)
        {
            string userName = (string)j["userName"];
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty((string)j["password"])) return Env(1, "用户名和密码不能为空", null);
            if (Users.Any(x => (string)x["userName"] == userName)) return Env(1, "用户名已存在", null);
            return Store(Users, new JObject
            {
                ["userName"] = userName, ["password"] = j["password"], ["mobile"] = j["mobile"] ?? "", ["userNickname"] = j["nickName"] ?? userName,
                ["isAdmin"] = j["isAdmin"] ?? 0, ["status"] = j["status"] ?? 1
            }, "user");
        }

        JObject AddVersion(Req r)
        {
            string n = r.P("productName"), v = r.P("productVersion");
            if (string.IsNullOrEmpty(n) || string.IsNullOrEmpty(v)) return Env(1, "产品名称和版本不能为空", null);
            if (Versions.Any(x => (string)x["productName"] == n && (string)x["productVersion"] == v)) return Env(1, "该产品版本已存在", null);
            return Store(Versions, new JObject
            {
                ["productName"] = n, ["productVersion"] = v, ["expireDate"] = r.P("expireDate") ?? "", ["isEnabled"] = r.P("isEnabled") ?? "1",
                ["remark"] = r.P("remark") ?? "", ["downloadCount"] = 0, ["attachFiles"] = r.P("attachFiles") ?? ""
            }, "sysProductVersion");
        }

        // PUT of the whole record: every field but id and the dates replaces the stored one.
        static JObject Edit(List<JObject> rows, JObject j, string what)
        {
            var row = rows.FirstOrDefault(x => j != null && (string)x["id"] == (string)j["id"]);
            if (row == null) return Env(1, "记录不存在", null);
            foreach (var p in j.Properties().Where(p => !new[] { "id", "createdAt", "updatedAt", "deletedAt" }.Contains(p.Name)))
                row[p.Name] = p.Value;
            row["updatedAt"] = Now;
            Console.WriteLine($"  stored {what}: {row.ToString(Formatting.None)}");
            return Env(0, "修改成功", null);
        }

        // Multipart (the first part with a filename) or a raw body with ?name=.
        JObject Upload(Req r)
        {
            string name = r.P("name");
            byte[] data = r.Bytes;
            var b = Regex.Match(r.ContentType, "boundary=\"?([^\";]+)");
            if (b.Success)
            {
                var latin = Encoding.GetEncoding(28591);
                data = new byte[0];
                foreach (var part in latin.GetString(r.Bytes).Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None))
                {
                    int h = part.IndexOf("\r\n\r\n");
                    var fn = h < 0 ? Match.Empty : Regex.Match(part.Substring(0, h), "filename=\"([^\"]*)\"");
                    if (!fn.Success) continue;
                    name = Encoding.UTF8.GetString(latin.GetBytes(fn.Groups[1].Value));
                    var star = Regex.Match(part.Substring(0, h), "filename\\*=utf-8''([^;\r\n]*)", RegexOptions.IgnoreCase); // RFC 5987 form, preferred
                    if (star.Success) name = Uri.UnescapeDataString(star.Groups[1].Value);
                    string content = part.Substring(h + 4);
                    data = latin.GetBytes(content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content);
                    break;
                }
            }
            if (string.IsNullOrEmpty(name) || data.Length == 0) return Env(1, "没有上传文件", null);
            name = Path.GetFileName(name);
            string ext = Path.GetExtension(name);
            string url = $"upload_file/{DateTime.Now:yyyy-MM-dd}/{DateTime.Now.Ticks}{ext}";
            Uploads[url] = data;
            var file = new JObject { ["name"] = name, ["url"] = url, ["fileType"] = ext.TrimStart('.'), ["size"] = data.Length };
            Console.WriteLine($"  stored upload: {file.ToString(Formatting.None)}");
            return Env(0, "上传成功", file);
        }

        JObject Sms(Req r)
        {
            string phone = r.P("PhoneNumbers") ?? r.P("phone") ?? r.Query.FirstOrDefault(p => p.Key.ToLower().Contains("phone")).Value;
            string param = r.Query.FirstOrDefault(p => p.Key.ToLower().Contains("templateparam")).Value;
            string code = "";
            if (!string.IsNullOrEmpty(param))
            {
                var j = JsonConvert.DeserializeObject<JObject>(param);
                code = (string)(j.GetValue("code", StringComparison.OrdinalIgnoreCase) ?? j.PropertyValues().FirstOrDefault());
            }
            if (string.IsNullOrEmpty(phone)) return Env(1, "缺少手机号", null);
            // No message is sent here, unlike a real SMS gateway, which delivers the code to the
            // phone. The number and code are only kept in SmsSent and printed, and the reply is
            // always code 0.
            SmsSent.Add(new JObject { ["phone"] = phone, ["code"] = code });
            Console.WriteLine($"  SMS to {phone}: {code}");
            return new JObject { ["code"] = 0, ["message"] = "OK" };
        }

        // A plain stand-in for the model: answers with the quoted text of the prompt (the polish request), else restates it.
        JObject Ai(Req r)
        {
            string prompt = ((string)r.Json?["prompt"] ?? "").Trim();
            if (prompt == "") return new JObject { ["code"] = 1, ["msg"] = "问题为空", ["data"] = "" };
            var quoted = Regex.Match(prompt, "“([\\s\\S]*)”");
            string answer = quoted.Success ? Regex.Replace(quoted.Groups[1].Value.Trim(), "[ \t]+", " ")
                : "关于“" + prompt + "”：这是本地 AI 代理的示例回答。";
            Console.WriteLine($"  AI answer: {answer}");
            return new JObject { ["code"] = 0, ["msg"] = "ok", ["data"] = answer };
        }

        void Download(HttpListenerResponse res, string path)
        {
            string full = Path.GetFullPath(Path.Combine(DataDir, path));
            byte[] data = Uploads.TryGetValue(path, out var up) ? up
                : full.StartsWith(Path.GetFullPath(Path.Combine(DataDir, "upload_file")) + Path.DirectorySeparatorChar) && File.Exists(full) ? File.ReadAllBytes(full) : null;
            if (data == null)
            {
                Console.WriteLine("  no such file");
                Write(res, 404, Env(404, "文件不存在：/" + path, null));
                return;
            }
            Console.WriteLine($"  sent {data.Length} bytes");
            Write(res, 200, data, "application/octet-stream");
        }

        static void Write(HttpListenerResponse res, int status, JObject body) =>
            Write(res, status, Encoding.UTF8.GetBytes(body.ToString(Formatting.None)), "application/json; charset=utf-8");

        static void Write(HttpListenerResponse res, int status, byte[] data, string type)
        {
            res.StatusCode = status;
            res.ContentType = type;
            res.ContentLength64 = data.Length;
            res.OutputStream.Write(data, 0, data.Length);
            res.Close();
        }
    }
}
