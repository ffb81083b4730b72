// Stand-in for the lab's server: the HTTP script of the HTTP import and export. Every request is a
// multipart/form-data POST (ValteTra.Core.Http.PostData) dispatched on the field FUNC.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LabServer
{
    public static class HttpScript
    {
        private class Part
        {
            public string Name;
            public string FileName;
            public byte[] Content;
        }

        public static void Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    try
                    {
                        Handle(context);
                    }
                    catch (Exception e)
                    {
                        Program.Log("http error: " + e.Message);
                        try { context.Response.Abort(); } catch { }
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            var boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)\"?").Groups[1].Value;
            var parts = boundary == "" ? new List<Part>() : Parse(body, boundary);
            var fields = new Dictionary<string, string>();
            foreach (var part in parts.Where(x => x.FileName == null))
                fields[part.Name] = Encoding.Default.GetString(part.Content);
            string Field(string name) => fields.TryGetValue(name, out var value) ? value : null;

            var func = Field("FUNC");
            switch (func)
            {
                case "SCRIPT-VERSION":
                    Program.Log("http SCRIPT-VERSION");
                    Answer(context, 200, "1.0");
                    return;

                case "GET-FILE-LIST":
                    if (!Authorized(context, func, Field("user"), Field("password"))) return;
                    var names = Directory.GetFiles(Path.Combine(Program.DataFolder, "outbox"))
                        .Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).ToList();
                    Program.Log($"http GET-FILE-LIST {names.Count} files");
                    Answer(context, 200, string.Join("\r\n", names));
                    return;

                case null:
                    if (!Authorized(context, "download", Field("u"), Field("p"))) return;
                    var file = Field("FILE") ?? "";
                    if (file == "" || file != Path.GetFileName(file) || file.Contains("..") || file.Contains("\\"))
                    {
                        Program.Log($"http download refused '{file}'");
                        Answer(context, 400, "400: bad file name");
                        return;
                    }

                    var path = Program.PathIn("outbox", file);
                    if (!File.Exists(path))
                    {
                        Program.Log($"http download '{file}' not found");
                        Answer(context, 404, "404: no such file");
                        return;
                    }

                    var bytes = File.ReadAllBytes(path);
                    context.Response.ContentType = "application/octet-stream";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    File.Delete(path);
                    Program.Log($"http download '{file}' {bytes.Length} bytes, handed over");
                    return;

                case "HTTP-UPLOAD":
                    if (!Authorized(context, func, Field("USER"), Field("PASS"))) return;
                    var upload = parts.FirstOrDefault(x => x.FileName != null);
                    var name = upload == null ? "" : Path.GetFileName(upload.FileName.Replace('\\', '/'));
                    if (name == "" || name == "." || name == "..")
                    {
                        Program.Log("http HTTP-UPLOAD without a file");
                        Answer(context, 400, "400: no file");
                        return;
                    }

                    File.WriteAllBytes(Program.PathIn("upload", name), upload.Content);
                    Program.Log($"http HTTP-UPLOAD upload/{name} {upload.Content.Length} bytes");
                    Answer(context, 200, "OK");
                    return;

                default:
                    Program.Log($"http unknown FUNC '{func}'");
                    Answer(context, 400, "400: unknown FUNC");
                    return;
            }
        }

        private static bool Authorized(HttpListenerContext context, string what, string user, string password)
        {
            if (Program.CredentialsOk(user, password)) return true;
            Program.Log($"http {what} refused: wrong user or password");
            Answer(context, 401, "401: wrong user or password");
            return false;
        }

        private static void Answer(HttpListenerContext context, int status, string text)
        {
            var bytes = Encoding.Default.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=" + Encoding.Default.WebName;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Splits the body on "--boundary" and keeps each part's content as raw bytes.</summary>
        private static List<Part> Parse(byte[] body, string boundary)
        {
            var parts = new List<Part>();
            var delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            var next = Encoding.ASCII.GetBytes("\r\n--" + boundary);
            var headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");

            var position = IndexOf(body, delimiter, 0);
            while (position >= 0)
            {
                position += delimiter.Length;
                if (position + 2 > body.Length || (body[position] == '-' && body[position + 1] == '-')) break;
                if (body[position] == '\r' && body[position + 1] == '\n') position += 2;

                var end = IndexOf(body, next, position);
                if (end < 0) break;
                var split = IndexOf(body, headerEnd, position);
                if (split >= 0 && split < end)
                {
                    var headers = Encoding.Default.GetString(body, position, split - position);
                    var content = new byte[end - split - 4];
                    Array.Copy(body, split + 4, content, 0, content.Length);
                    var fileName = Regex.Match(headers, "\\bfilename=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                    parts.Add(new Part
                    {
                        Name = Regex.Match(headers, "\\bname=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value,
                        FileName = fileName.Success ? fileName.Groups[1].Value : null,
                        Content = content
                    });
                }

                position = end + 2;
            }

            return parts;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (var i = start; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }

            return -1;
        }
    }
}
