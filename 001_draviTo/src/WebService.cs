/*
 * Wraps JSON calls to the server. Get and Post give a request factory to Send, which adds the
 * Authorization header when a key is given, sends the request on one shared HttpClient and turns
 * the answer into a ServiceResponse for the callback. Every outcome becomes a flag and a code
 * rather than an exception: 404 gives NotFound, any other failing status gives Unknown, a
 * HttpRequestException gives ConnectionError and anything else gives Unknown.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace draviTo
{
    /// <summary>
    /// The outcome of one web call: the model read from the answer, or IsError with a code.
    /// </summary>
    public class ServiceResponse<T>
    {
        public T Model { get; set; }

        public bool IsError { get; set; }

        public ServiceResponseCode Code { get; set; }
    }

    /// <summary>
    /// JSON over HTTP. The callback runs after an await, so it comes back on the caller's
    /// SynchronizationContext (the UI thread on the device); a failure is reported, never thrown.
    /// </summary>
    public class WebService : IWebServices
    {
        /// <summary>
        /// One client is shared by every call and every instance, so connections are reused.
        /// </summary>
        private static readonly HttpClient mClient = new HttpClient();

        /// <summary>
        /// Being async void, this cannot be awaited; the result arrives only through the callback.
        /// </summary>
        public async void Get<T>(string url, string authorisationKey, Action<ServiceResponse<T>> callback)
        {
            callback(await Send<T>(() => new HttpRequestMessage(HttpMethod.Get, url), authorisationKey));
        }

        public async void Post<T>(string url, object requestPayload, string authorisationKey, Action<ServiceResponse<T>> callback) where T : class
        {
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(requestPayload);
            callback(await Send<T>(() => new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            }, authorisationKey));
        }

        private async Task<ServiceResponse<T>> Send<T>(Func<HttpRequestMessage> makeRequest, string authorisationKey)
        {
            var response = new ServiceResponse<T>();
            try
            {
                var request = makeRequest();
                if (!string.IsNullOrEmpty(authorisationKey))
                {
                    // The key is sent exactly as given, with no scheme or format check.
                    request.Headers.TryAddWithoutValidation("Authorization", authorisationKey);
                }
                using (var answer = await mClient.SendAsync(request))
                {
                    if (answer.StatusCode == HttpStatusCode.NotFound)
                    {
                        response.IsError = true;
                        response.Code = ServiceResponseCode.NotFound;
                    }
                    else if (!answer.IsSuccessStatusCode)
                    {
                        response.IsError = true;
                        response.Code = ServiceResponseCode.Unknown;
                    }
                    else
                    {
                        // A success body reading "null" deserialises to a null Model with IsError
                        // false, which is why callers also check Model. A body that fails to parse
                        // lands in the general catch as Unknown.
                        response.Model = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(await answer.Content.ReadAsStringAsync());
                    }
                }
            }
            catch (HttpRequestException)
            {
                response.IsError = true;
                response.Code = ServiceResponseCode.ConnectionError;
            }
            catch (Exception)
            {
                response.IsError = true;
                response.Code = ServiceResponseCode.Unknown;
            }
            return response;
        }
    }
}
