using System.Collections.Generic;
using System.Net;
using ValteTra.Core.Rest.Dto;

namespace ValteTra.Core.Rest
{
    public static class MessengerClient
    {
        /// <summary>
        /// Return a list of InboundItemDto's of Institute
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="institute"></param>
        /// <returns></returns>
        public static IEnumerable<InboundItemDto> ListFiles(NetworkCredential credentials, string institute)
        {
            // institute is appended to the path as given, so it must already be URL-safe.
            return RestClient.HttpGetJson<IEnumerable<InboundItemDto>>(
                "http://203.0.113.10/messenger/web/2k15/Inbound/list/" + institute, credentials);
        }

        /// <summary>
        /// Return a InboundItemDto with Filename and InboundItemDto.Content
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="institute"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static InboundItemDto DownloadFile(NetworkCredential credentials, string institute, string filename)
        {
            // Both institute and filename become path segments unchanged, so a '/' in either adds
            // a segment.
            return RestClient.HttpGetJson<InboundItemDto>(
                "http://203.0.113.10/messenger/web/2k15/Inbound/download/" + institute + "/" + filename, credentials);
        }

        /// <summary>
        /// The request body is built from filename by InboundItemDto.CreateFromFile. Only institute
        /// goes into the URL.
        /// </summary>
        public static ResultItem UploadFile(NetworkCredential credentials, string institute, string filename)
        {
            return RestClient.HttpPostJson<InboundItemDto, ResultItem>(
                "http://203.0.113.10/messenger/web/2k15/Inbound/upload/" + institute, InboundItemDto.CreateFromFile(filename), credentials);
        }
    }
}
