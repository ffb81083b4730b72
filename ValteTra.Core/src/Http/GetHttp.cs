using System;
using System.IO;
using System.Linq;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;

namespace ValteTra.Core.Http
{
    /// <summary>
    ///     Downloads the pending files of an institute/ward from the DL-Webserver script into the import folder.
    ///     FUNC=GET-FILE-LIST (user, password, ins, ward, v) answers one file name per line; a POST without FUNC
    ///     (u, p, INS, WARD, v, FILE) answers the content of that file, which the script then hands over.
    /// </summary>
    public class GetHttp
    {
        public int FileCount { get; private set; }

        public GetHttp(DlAppConfig configuration, string server, string user, string password, string tmpPath,
            string institute, string messageTyp, string ward)
        {
            var list = PostHttp.HttpPost(configuration, server, new[]
            {
                PostDataParam.ClientIdParam,
                new PostDataParam("FUNC", Rpc.Function.GetFileList, PostDataParamType.Field),
                new PostDataParam("user", user, PostDataParamType.Field),
                new PostDataParam("password", password, PostDataParamType.Field),
                new PostDataParam("ins", institute, PostDataParamType.Field),
                new PostDataParam("ward", ward, PostDataParamType.Field),
                new PostDataParam("v", ApplicationParameter.Instance.Version, PostDataParamType.Field)
            });

            var names = list.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => Path.GetFileName(x.Trim()))
                .Where(x => x != "");

            foreach (var name in names)
            {
                var content = PostHttp.HttpPostGetBytes(server, new[]
                {
                    PostDataParam.ClientIdParam,
                    new PostDataParam("u", user, PostDataParamType.Field),
                    new PostDataParam("p", password, PostDataParamType.Field),
                    new PostDataParam("INS", institute, PostDataParamType.Field),
                    new PostDataParam("WARD", ward, PostDataParamType.Field),
                    new PostDataParam("v", ApplicationParameter.Instance.Version, PostDataParamType.Field),
                    new PostDataParam("FILE", name, PostDataParamType.Field)
                });

                File.WriteAllBytes(Path.Combine(tmpPath, name), content ?? new byte[0]);
                FileCount++;
                LogSingleton.Instance.Debug($"http download '{name}' from {server} ({messageTyp})", LogModule.MsgProc);
            }
        }
    }
}
