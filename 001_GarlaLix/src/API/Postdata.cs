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
        public static readonly RestClient client = new RestClient("http://luck-service.example");

        public static bool GetPostData(string url)
        {
            try
            {
                RestClient webClient = new RestClient("https://luck-service.example");
                var request = new RestRequest(url, Method.GET);
                ServicePointManager.MaxServicePointIdleTime = 10000;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                RestResponse response = (RestResponse)webClient.Execute(request);
                dynamic responseContent = JsonConvert.DeserializeObject(response.Content);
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
                RestRequest request = new RestRequest("http://luck-service.example/mobluck/mobluck_getluck?");
                request.Method = Method.GET;
                request.AddParameter("signature", "signature");
                request.AddParameter("lat",dailyFortuneModel.Latitude);
                request.AddParameter("longi",dailyFortuneModel.Longitude);
                request.AddParameter("time", dailyFortuneModel.TotalDateTime);
                request.AddParameter("utcdiff",dailyFortuneModel.Timezone);
                request.Timeout = 60 * 1000;
                RestResponse response = (RestResponse)client.Execute(request);
                RootObject myList = JsonConvert.DeserializeObject<RootObject>(response.Content);
                return myList;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return null;
            }
        }
    }
}
