/*
 * Calls the account web service. Each public method builds a RestSharp request for one endpoint,
 * fills in its query values or JSON body, and hands it to Send. Send runs the request on the
 * shared Postdata.client, throws on any response that is not successful, and turns the body into
 * the requested type with Json.NET. The methods that return bool give back only the data flag of a
 * ResultModel, so callers never see its error field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarlaLix.Models;
using GarlaLix.Models.AstroAPIModel;
using Newtonsoft.Json;
using RestSharp;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.API
{
    /// <summary>The account calls of the service, through Postdata.client.</summary>
    public static class AstroAPI
    {
        public static Task<ResultModel> IsPasswordValid(string emailId, string password)
        {
            // On a GET request, AddParameter puts both the email and the password into the query
            // string.
            var request = new RestRequest("api/user/password", Method.GET);
            request.AddParameter("email", emailId);
            request.AddParameter("password", password);
            return Send<ResultModel>(request);
        }

        public static async Task<bool> IsUserExist(string emailId)
        {
            var request = new RestRequest("api/user/exists", Method.GET);
            request.AddParameter("email", emailId);
            return (await Send<ResultModel>(request)).data;
        }

        public static Task<UserLoginModel> GetUser(string emailId)
        {
            var request = new RestRequest("api/user", Method.GET);
            request.AddParameter("email", emailId);
            return Send<UserLoginModel>(request);
        }

        public static async Task<bool> CreateUser(UserLoginInfo userLoginInfo)
        {
            var request = new RestRequest("api/user", Method.POST);
            // The whole UserLoginInfo, platform included, is serialized as the JSON body.
            request.AddJsonBody(userLoginInfo);
            return (await Send<ResultModel>(request)).data;
        }

        public static async Task<bool> ForgotPassword(string emailId)
        {
            var request = new RestRequest("api/user/forgotpassword", Method.POST);
            // AddQueryParameter keeps the email in the URL even on this POST, whose body stays
            // empty.
            request.AddQueryParameter("email", emailId);
            return (await Send<ResultModel>(request)).data;
        }

        /// <summary>Sends the persons saved here to the account; answers all the persons the account then holds.</summary>
        public static Task<List<UserData>> SyncUsers(string emailId, List<UserData> userData)
        {
            var request = new RestRequest("api/user/persons", Method.POST);
            // The email rides in the query string because the body carries the person list.
            request.AddQueryParameter("email", emailId);
            request.AddJsonBody(userData);
            return Send<List<UserData>>(request);
        }

        static async Task<T> Send<T>(RestRequest request)
        {
            IRestResponse response = await Postdata.client.ExecuteAsync(request);
            // When ErrorMessage is null the status text becomes the message, for example the
            // description of a 404.
            if (!response.IsSuccessful)
                throw new Exception(response.ErrorMessage ?? response.StatusDescription);
            // An empty body deserializes to null; the bool methods then throw a
            // NullReferenceException on .data instead of returning false.
            return JsonConvert.DeserializeObject<T>(response.Content);
        }
    }
}
