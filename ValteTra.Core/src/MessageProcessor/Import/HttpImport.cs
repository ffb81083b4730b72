/*
 * Ensures tmpPath exists and posts a SCRIPT-VERSION request with the client id to the inbound's
 * server. It then creates a GetHttp for the inbound's server, credentials, tmpPath, institute,
 * message type and ward.
 */
using ValteTra.Core.FileTypes;
using ValteTra.Core.Http;
using ValteTra.Core.Logging;
using System.IO;
using ValteTra.Core.Processing;

namespace ValteTra.Core.MessageProcessor.Import
{
    public class HttpImport : IImport
    {
        public bool Execute(DlAppConfig configuration, BaseInOutboundItem inbound, string tmpPath)
        {
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }

            //execute a simple Post via HTTP to see if the version is okay
            var versionDlg = PostHttp.HttpPost(configuration,
                    inbound.Server,
                    new[]
                    {
                        new PostDataParam("FUNC", "SCRIPT-VERSION", PostDataParamType.Field),
                        PostDataParam.ClientIdParam
                    });

            //execute get Http
            var httpPost = new GetHttp(configuration, inbound.Server, inbound.User, inbound.Password, tmpPath, inbound.Institute, inbound.MessageTyp, inbound.Ward);
            // Success is reported unconditionally, so the caller processes whatever tmpPath holds
            // afterwards.
            return true;
        }

        public string GetMessageProcessorImportWay()
        {
            return $"{EnumMessageProcessorImportModule.Http}";
        }
    }
}
