/*
 * Calls the remote service through one shared RestClient. GetPostData sends a GET to the given
 * path and reads a boolean "result" field from the JSON reply. GetDataMethod sends a GET with the
 * birth and location fields of a DailyFortuneModel and turns the reply into a RootObject. Both
 * methods report any exception to App Center Crashes and return a fallback, false or null, instead
 * of throwing.
 */
using System;
using System.Net;
using GarlaLix.Models;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using Method = RestSharp.Method;

namespace GarlaLix.API
{
    public class Postdata
    {
        /// <summary>The service's address: the setting GARLALIX_SERVICE_URL, or the service the app is made for.</summary>
        public static readonly string ServiceUrl = Environment.GetEnvironmentVariable("GARLALIX_SERVICE_URL") ?? "https://luck-service.example";
        /// <summary>
        /// Both methods send their requests through this one client, so request paths are relative
        /// to ServiceUrl.
        /// </summary>
        public static readonly RestClient client = new RestClient(ServiceUrl);

        public static bool GetPostData(string url)
        {
            try
            {
                var request = new RestRequest(url, Method.GET);
                // These ServicePointManager settings are process-wide and are set again on every
                // call, so they affect all HTTP traffic in the app: idle connections close after
                // 10 seconds, and only TLS 1.2 is allowed.
                ServicePointManager.MaxServicePointIdleTime = 10000;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                IRestResponse response = client.Execute(request);
                dynamic responseContent = JsonConvert.DeserializeObject(response.Content);
                // The "result" value must read as "true" or "false" in any letter case. Any other
                // value, or a missing field, throws, and the catch block then returns false.
                return Convert.ToBoolean(((JObject)responseContent)["result"].Value<string>());
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }
        public static RootObject GetDataMethod(DailyFortuneModel dailyFortuneModel)
        {
            try
            {
                RestRequest request = new RestRequest(Views.Content.GetRecordUrl);
                request.Method = Method.GET;
                request.AddParameter("signature", "signature");
                request.AddParameter("lat",dailyFortuneModel.Latitude);
                request.AddParameter("latdir", dailyFortuneModel.LatDir);
                request.AddParameter("longi",dailyFortuneModel.Longitude);
                request.AddParameter("longdir", dailyFortuneModel.LongDir);
                request.AddParameter("dob", dailyFortuneModel.Dob);
                // The birth time is rewritten as 24-hour H:mm, so 7:05 PM is sent as "19:05" and
                // 7:05 AM as "7:05".
                request.AddParameter("tob", Convert.ToDateTime(dailyFortuneModel.BirthTime).ToString("H:mm"));
                request.AddParameter("time", dailyFortuneModel.TotalDateTime);
                request.AddParameter("utcdiff",dailyFortuneModel.Timezone);
                request.Timeout = 60 * 1000;
                IRestResponse response = client.Execute(request);
                return JsonConvert.DeserializeObject<RootObject>(response.Content);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return null;
            }
        }
    }
}
