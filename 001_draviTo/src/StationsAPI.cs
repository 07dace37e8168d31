/*
 * Builds a station search from the ticked items of the configuration's three option lists, posts
 * it to the server's near or route endpoint, and reports through the observor. Both public methods
 * go through BuildRequest, which may stop the search after telling the observor why. They then set
 * their own coordinates and share Search, which turns the answer into markers and route points.
 * Results and errors reach the caller only through the observor's callbacks, never as return
 * values.
 */
using System.Collections.Generic;
using System.Linq;

namespace draviTo
{
    /// <summary>
    /// Searches the fuel-sites server for stations near a point or along a route, with the ticked
    /// items of each option list.
    /// </summary>
    public class StationsAPI
    {
        private IWebServices mWebService;

        /// <summary>
        /// With no web service given, a new WebService is made, so one can be passed in to replace
        /// it.
        /// </summary>
        public StationsAPI(IWebServices webService = null)
        {
            mWebService = webService ?? new WebService();
        }

        public void GetStations(ISearchObservor observor, IUserSettings settings, APIConfig config, double longitude, double latitude, IAppConfiguration appConfig)
        {
            var request = BuildRequest(observor, settings, config, appConfig);
            // BuildRequest has already reported the unticked list, so nothing is sent.
            if (request == null)
            {
                return;
            }
            request.Latitude = latitude;
            request.Longitude = longitude;
            // The search point goes back to the observor as the location; route searches pass null
            // instead.
            Search(observor, "near", request, new LatLong(latitude, longitude));
        }

        /// <summary>
        /// The route comes back running from the first coordinate pair to the second.
        /// </summary>
        public void GetStationsAlongRoute(ISearchObservor observor, IUserSettings settings, APIConfig config, double longitude, double latitude, double toLongitude, double toLatitude, IAppConfiguration appConfig)
        {
            var request = BuildRequest(observor, settings, config, appConfig);
            if (request == null)
            {
                return;
            }
            request.FromLatitude = latitude;
            request.FromLongitude = longitude;
            request.ToLatitude = toLatitude;
            request.ToLongitude = toLongitude;
            Search(observor, "route", request, null);
        }

        /// <summary>
        /// Returns null, after telling the observor, when a list has items but none is ticked.
        /// </summary>
        private StationsRequest BuildRequest(ISearchObservor observor, IUserSettings settings, APIConfig config, IAppConfiguration appConfig)
        {
            // The lists are checked in this order, so only the first list with items but no tick
            // is reported: facilities, then card networks, then networks.
            if (NoneSelected(config.Facilities))
            {
                observor.OnNoOptionsSelectedError(SearchListType.Facility);
                return null;
            }
            if (NoneSelected(config.CardNetworks))
            {
                observor.OnNoOptionsSelectedError(SearchListType.Network);
                return null;
            }
            if (NoneSelected(config.Networks))
            {
                observor.OnNoOptionsSelectedError(SearchListType.NetworkOptions);
                return null;
            }
            // NetworkCode is read from the settings only when the app configuration says it sends
            // the network id; otherwise it goes out as null.
            return new StationsRequest
            {
                Facilities = SelectedIds(config.Facilities),
                CardNetworks = SelectedIds(config.CardNetworks),
                Networks = SelectedIds(config.Networks),
                NetworkCode = appConfig.SendsNetworkID ? settings.GetValue(SharedConstants.NetworkKey) : null
            };
        }

        private static bool NoneSelected(List<Catalogue> list)
        {
            // A null or empty list counts as not blocking the search. For example, three items
            // with none ticked give true, while an empty list gives false.
            return list != null && list.Count > 0 && !list.Any(c => c.Selected);
        }

        private static int[] SelectedIds(List<Catalogue> list)
        {
            // Keeps list order. For example, items 4 (ticked), 7 and 9 (ticked) give [4, 9]; a
            // null list sends an empty array.
            return list == null ? new int[0] : list.Where(c => c.Selected).Select(c => c.Id).ToArray();
        }

        private void Search(ISearchObservor observor, string kind, StationsRequest request, LatLong location)
        {
            // The kind picks the endpoint, /api/stations/near or /api/stations/route. The empty
            // key means WebService adds no Authorization header.
            mWebService.Post<RAWStationsResponse>(SharedConstants.URLRoot + "/api/stations/" + kind, request, "",
            (ServiceResponse<RAWStationsResponse> response) =>
            {
                // A failed call and an answer with no body both give the same generic error text.
                if (response.IsError || response.Model == null)
                {
                    observor.OnSearchError(LanguageResources.GenericError);
                    return;
                }
                // Missing lists become empty ones, so OnSearchSuccessful never receives null
                // markers or a null route.
                var markers = response.Model.Stations ?? new List<SearchMarker>();
                var route = (response.Model.Route ?? new List<RAWRoutePoint>()).Select(p => new LatLong(p.Latitude, p.Longitude)).ToArray();
                observor.OnSearchSuccessful(markers, route, location);
            });
        }
    }

    /// <summary>
    /// Serialised by WebService.Post with Newtonsoft defaults, so unset coordinates go out as null:
    /// a near search leaves the From and To values null, and a route search leaves Latitude and
    /// Longitude null.
    /// </summary>
    public class StationsRequest
    {
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public double? FromLatitude { get; set; }
        public double? FromLongitude { get; set; }
        public double? ToLatitude { get; set; }
        public double? ToLongitude { get; set; }
        public int[] Facilities { get; set; }
        public int[] CardNetworks { get; set; }
        public int[] Networks { get; set; }
        public string NetworkCode { get; set; }
    }

    /// <summary>
    /// Either list may be absent from the answer; Search treats a missing list as empty.
    /// </summary>
    public class RAWStationsResponse
    {
        public List<SearchMarker> Stations { get; set; }
        public List<RAWRoutePoint> Route { get; set; }
    }

    public class RAWRoutePoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// One station found by a search, as the map shows it.
    /// </summary>
    public class SearchMarker
    {
        public int Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string[] address { get; set; }
        public string NetworkDetails { get; set; }
        public string IconUrl { get; set; }
        public string Phone { get; set; }
        public string StationNumber { get; set; }
    }
}
