/*
 * Web service contract: Post and Get each take an authorisation key and deliver a typed
 * ServiceResponse to a callback.
 */
using System;

namespace draviTo {
    public interface IWebServices {
        void Post<T>(string url, object requestPayload, string authorisationKey, Action<ServiceResponse<T>> callback) where T : class;
        void Get<T>(string url, string authorisationKey, Action<ServiceResponse<T>> callback);
    }
}
