using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    /// <summary>
    /// Sends GELF entries to the Graylog HTTP input at graylogUrl, and uploads log files to the
    /// local service.
    /// </summary>
    public class LogREP : ILogREP
    {
        private readonly string _graylogUrl;

        public LogREP(string graylogUrl)
        {
            _graylogUrl = graylogUrl;
        }

        /// <summary>
        /// The file is the request body; the token and the file name travel in the query.
        /// </summary>
        public async Task<RequestResponse<ErrorMOD>> SendFileAsync(string path, string token)
        {
            QueryObject query1 = new QueryObject("token", token);
            QueryObject query2 = new QueryObject("fileName", Path.GetFileName(path));
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/sendLogFile", query1, query2).Uri);
            request.Method = "POST";
            request.ContentType = "text/plain";

            using (var file = File.OpenRead(path))
            using (var body = await request.GetRequestStreamAsync())
            {
                await file.CopyToAsync(body);
            }

            return await HttpHelper.GetResponseAsync<ErrorMOD>(request);
        }

        /// <summary>
        /// GELF 1.1 over HTTP: POST {graylogUrl}gelf with one JSON message. Fields that GELF does
        /// not define are sent as additional fields (leading "_").
        /// </summary>
        public async Task<RequestResponse<object>> SendGelfAsync(LogMOD log)
        {
            var gelf = new Dictionary<string, object>
            {
                { "version", "1.1" },
                { "host", Environment.MachineName },
                { "short_message", log.Message },
                { "full_message", log.StackTrace },
                { "_date", log.Date },
                { "_level", log.Level },
                { "_logger", log.Logger },
                { "_user_name", log.UserName }
            };
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(gelf));

            var request = WebRequest.Create(new Uri(new Uri(_graylogUrl), "gelf"));
            request.Method = "POST";
            request.ContentType = "application/json";

            using (var body = await request.GetRequestStreamAsync())
            {
                await body.WriteAsync(data, 0, data.Length);
            }

            return await HttpHelper.GetResponseAsync<object>(request);
        }
    }
}
