/*
 * Posts telemetry records to an HTTP endpoint and reads back a JSON success flag. SendTmData wraps
 * each record in a TmDataMessage envelope and calls SendRequest. SendRequest joins ApiUrl and the
 * path, turns the body into JSON unless it is already HttpContent, adds the key header and blocks
 * until the response arrives. SendTmData then parses the reply body into a TmDataResponse.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace Garletor.Desktop.ProductTelemetrics.DataSynchronization
{
    internal class ApiClient
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof (ApiClient).FullName);

        public string ApiUrl { get; set; }
        public string ApiKey { get; set; }

        public ApiClient()
        {
        }

        public ApiClient(string apiUrl, string apiKey)
        {
            ApiUrl = apiUrl;
            ApiKey = apiKey;
        }

        protected HttpResponseMessage SendRequest(string path, HttpMethod method, object content, Dictionary<string, string> headers = null)
        {
            
            string url = ApiUrl;

            if (!url.EndsWith("/") && !path.StartsWith("/"))
            {
                url = url + "/";
            }
            else if (url.EndsWith("/") && path.StartsWith("/"))
            {
                url = url.Substring(0, url.Length - 1);
            }

            HttpClient httpClient = new HttpClient();

            string fullPath = url + path;

            HttpRequestMessage requestMessage = new HttpRequestMessage(method, fullPath);

            if (content != null)
            {
                HttpContent httpContent = content as HttpContent;

                if (httpContent != null)
                {
                    requestMessage.Content = httpContent;
                }
                else
                {
                    // Properties holding null or their type's default value are left out of the
                    // JSON, so an unset request field is not sent at all.
                    JsonSerializerSettings settings = new JsonSerializerSettings()
                    {
                        DefaultValueHandling = DefaultValueHandling.Ignore,
                        NullValueHandling = NullValueHandling.Ignore,
                        Formatting = Formatting.Indented
                    };

                    string json = JsonConvert.SerializeObject(content, settings);

                    Log.DebugFormat("Send data to server: {0}", json);

                    requestMessage.Content = new StringContent(json, new UTF8Encoding(), "application/json");
                }
            }

            // The key travels as a content header, so it can only be attached after Content has
            // been set above.
            requestMessage.Content.Headers.Add("Translate-App-Key",ApiKey);

            return httpClient.SendAsync(requestMessage).Result;
        }

        protected void HandleError(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
                return;
            Log.Info("Cannot send TM data.");
        }

        public TmDataResponse SendTmData(TmDataRequest request)
        {
            string path = "data-collector";

            var response = SendRequest(path, HttpMethod.Post, TmDataMessage.CreateTmDataMessage(request));
            // HandleError only logs; the body is still read and parsed below, so a failed status
            // still returns whatever the reply body deserializes to.
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            
            var json = response.Content.ReadAsStringAsync().Result;

            var settings = new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };

            Log.Debug(json);

            return JsonConvert.DeserializeObject<TmDataResponse>(json, settings);
        }
    }
}
