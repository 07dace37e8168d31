/*
 * Geocodes an address through the Google geocoding JSON endpoint and reports either the first
 * result's coordinates or a fixed not-found message to an observer. The RAW classes mirror only
 * the parts of the response read here: results, then geometry, then location with lat and lng.
 */
using System.Collections.Generic;

namespace draviTo
{
    public class LocationAPI
    {
        private WebService mWebService;

        /// <summary>
        /// Uses the given WebService, or creates a new one when none is passed.
        /// </summary>
        public LocationAPI(WebService webservice = null)
        {
            mWebService = webservice ?? new WebService();
        }

        public void GetLongitudeAndLatitudeFromAddress(ILocationObservor observor, string address, string geoCode, IAppConfiguration appConfig)
        {
            // The address is put into the query as it stands, so any "&region=" already in it
            // becomes a separate query parameter.
            string URL = SharedConstants.GeocodeURLRoot + "/maps/api/geocode/json?sensor=false&address=" + address + "&key="+geoCode;
            mWebService.Get<RAWGoogleLocationResponse>(URL, "",
            (ServiceResponse<RAWGoogleLocationResponse> obj) =>
            {
                // A null or failed response, an empty result list, or a first result without
                // geometry all end in the not-found call below.
                if (obj != null && obj.IsError == false && obj.Model != null)
                {
                    List<RAWGoogleResult> responses = obj.Model.results;
                    if (responses.Count > 0)
                    {
                        RAWGoogleResult result = responses[0];
                        if (result.geometry != null)
                        {
                            // Only the first result is used, and longitude is passed before
                            // latitude.
                            observor.OnLocationFound(result.geometry.location.lng, result.geometry.location.lat, appConfig);
                            return;
                        }
                    }
                }
                observor.OnLocationNotFound("Location has not been found.");
            });
        }
    }

    public class RAWGoogleLocationResponse
    {
        public List<RAWGoogleResult> results { get; set; }
    }

    public class RAWGoogleResult
    {
        public RAWGeoResponse geometry { get; set; }
    }

    public class RAWGeoResponse
    {
        public RAWLongLat location { get; set; }
    }

    public class RAWLongLat
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }
}
