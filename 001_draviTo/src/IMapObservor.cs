/*
 * Map view contract: add markers one at a time, clear station markers, refresh the map.
 */
namespace draviTo
{
	public interface IMapObservor
	{
        /// <summary>
        /// Longitude comes before latitude; the address is a string array.
        /// </summary>
        void AddMarker(double longitude, double latitude,
                            string imageUrl, bool currentLocation, string name,
                            string subbrand, string[] address, string networkDetails, string stationID, string phone);

		void RefreshMap();
        void ClearStationMarkers();

	}

}
