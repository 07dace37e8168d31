using Android.App;
using Android.Gms.Location;
using Android.Util;
using System.Linq;

namespace draviTo.Shared.Android
{
    /// <summary>
    /// Receives fused provider results and passes only the first location of each batch to the
    /// activity.
    /// </summary>
    public class FusedLocationProviderCallback : LocationCallback
    {
        readonly BaseMainActivity mActivity;

		/// <summary>
		/// Constructor for FusedLocationProviderCallback
		/// </summary>
		/// <param name="activity"></param>
        public FusedLocationProviderCallback(BaseMainActivity activity) 
        {
            mActivity = activity;
        }

		/// <summary>
		/// Method for checking whether location is available
		/// </summary>
		/// <param name="locationAvailability"></param>
        public override void OnLocationAvailability(LocationAvailability locationAvailability) 
        {
            Log.Debug("FusedLocationProviderSample", "IsLocationAvailable: {0}", locationAvailability.IsLocationAvailable);
        }

		/// <summary>
		/// Method for checking whether the location has been changed and is present
		/// </summary>
		/// <param name="result"></param>
		public override void OnLocationResult(LocationResult result) 
        {
            // Empty batches are skipped so First never throws.
            if (result.Locations.Any()) 
            {
                // OnLocationChanged runs on the UI thread because it may update the screen.
                mActivity.RunOnUiThread(() => 
                {
                    var location = result.Locations.First();
		    mActivity.OnLocationChanged(location);
                });
            }
        }
    } 
}
