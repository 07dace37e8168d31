/*
 * Keeps the stations from the latest search and, once the map reports it is ready, hands each one
 * to the observor as a marker and then refreshes the map once. The constructor takes the observor
 * and the settings store. SetMarkers must come before OnReady, because OnReady reads whatever list
 * is held at that moment, which is empty by default. The stored position comes from the settings
 * and the texts from LanguageResources.
 */
using System.Collections.Generic;
using draviTo;

namespace draviToFuelMap.Controller
{
    /// <summary>
    /// Hands the found stations to the map and gives the map its stored position and texts.
    /// </summary>
    public class MapController
    {
        private IMapObservor mObservor;
        private IUserSettings mSettings;
        private List<SearchMarker> mMarkers = new List<SearchMarker>();

        public MapController(IMapObservor observor, IUserSettings settings)
        {
            mObservor = observor;
            mSettings = settings;
        }

        public string txtLocationUnavailable
        {
            get { return LanguageResources.CurrentLocationError; }
        }

        public static string getDirectionsText()
        {
            return LanguageResources.GetDirections;
        }

        /// <summary>
        /// The stored current position under "latitude" and "longitude", 0 where none is stored.
        /// </summary>
        public Dictionary<string, double> GetStoredLongLat()
        {
            return new Dictionary<string, double>
            {
                { "latitude", mSettings.GetDouble(SharedConstants.CurrentLocationLatitude, 0) },
                { "longitude", mSettings.GetDouble(SharedConstants.CurrentLocationLongitude, 0) }
            };
        }

        public void SetMarkers(List<SearchMarker> markers)
        {
            // Holds the caller's list itself, so later changes to that list show up at OnReady. A
            // null list makes the loop in OnReady throw.
            mMarkers = markers;
        }

        public void OnReady()
        {
            foreach (var marker in mMarkers)
            {
                mObservor.AddMarker(marker.Longitude, marker.Latitude, marker.IconUrl, false, marker.Title,
                                    marker.SubTitle, marker.address, marker.NetworkDetails, marker.Id.ToString(), marker.Phone);
            }
            mObservor.RefreshMap();
        }
    }
}
