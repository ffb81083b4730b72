using System.Collections.Generic;
using System.Text;

namespace ValteTra.Core.Http
{
    /// <summary>
    ///     A multipart/form-data body: the fields and file parts of one POST.
    /// </summary>
    public class PostData
    {
        public static readonly string Boundary = "----------DlMessengerFormBoundary7d9e4b2a";

        public List<PostDataParam> Params { get; } = new List<PostDataParam>();

        public string GetPostData()
        {
            var sb = new StringBuilder();

            foreach (var param in Params)
            {
                sb.Append("--").Append(Boundary).Append("\r\n");

                if (param.Type == PostDataParamType.File)
                {
                    sb.Append($"Content-Disposition: form-data; name=\"{param.Name}\"; filename=\"{param.FileName}\"\r\n");
                    sb.Append("Content-Type: application/octet-stream\r\n\r\n");
                }
                else
                {
                    sb.Append($"Content-Disposition: form-data; name=\"{param.Name}\"\r\n\r\n");
                }

                sb.Append(param.Value).Append("\r\n");
            }

            sb.Append("--").Append(Boundary).Append("--\r\n");
            return sb.ToString();
        }
    }

    /// <summary>
    ///     One field or file part of a <see cref="PostData"/>.
    /// </summary>
    public class PostDataParam
    {
        /// <summary>Names the client to the DL-Webserver script; every request carries it.</summary>
        public static PostDataParam ClientIdParam => new PostDataParam("CLIENT", "ValteTra.Messenger", PostDataParamType.Field);

        public PostDataParam(string name, string value, PostDataParamType type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public PostDataParam(string name, string fileName, string content, PostDataParamType type)
            : this(name, content, type)
        {
            FileName = fileName;
        }

        public string Name { get; set; }
        public string FileName { get; set; }
        public string Value { get; set; }
        public PostDataParamType Type { get; set; }
    }
}
