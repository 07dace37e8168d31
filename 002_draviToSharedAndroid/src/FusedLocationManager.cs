using Android;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using System;
using System.Threading.Tasks;

namespace draviTo.Shared.Android
{
	/// <summary>
	/// Checks Google Play services and location permission, then asks the fused provider for
	/// high-accuracy updates that the callback forwards to the activity.
	/// </summary>
	public class FusedLocationManager
	{
		/// <summary>
		/// Request code passed to RequestPermissions; the activity's permission result handler must
		/// match this value to resume setup.
		/// </summary>
		static public int PERMISSIONS_REQUEST_FINE_LOCATION                                         = 8;
		private LocationRequest locationRequest;
		private LocationCallback locationCallback;
		private FusedLocationProviderClient mFusedLocationProviderClient;

		private BaseMainActivity mActivity;


		private bool mIsRequestingLocationUpdates;

		/// <summary>
		/// Interval constants are in milliseconds, so FIVE_MINUTES is 300000 and TWO_MINUTES is
		/// 120000.
		/// </summary>
		private const long ONE_MINUTE                                                               = 60000;
		private const long FIVE_MINUTES                                                             = 5 * ONE_MINUTE;
		private const long TWO_MINUTES                                                              = 2 * ONE_MINUTE;

		/// <summary>
		/// Constructor for FusedLocationManager
		/// </summary>
		/// <param name="activity"></param>
		public FusedLocationManager(BaseMainActivity activity)
		{
			mActivity = activity;
		}


		/// <summary>
		/// Method for setting misc. settings for the manager
		/// </summary>
		/// <returns></returns>
		public async Task SetupAsync()
		{
			// First check whether google play services are available
			if (IsGooglePlayServicesInstalled())
			{
				// Check the permissions for accessing the GPS data
				var permission = PermissionChecker.CheckSelfPermission(mActivity, Manifest.Permission.AccessFineLocation);

				// If permissions are granted continue, if not we'll need to make a new request (with a dialog to be shown)
				if (permission == 0)
				{
					// Permission is already granted (zero means granted), so updates can start
					// straight away.
					await SetupRequest();
				}
				else
				{
					// The request is only sent here; setup does not continue by itself and must be
					// restarted once the user answers the dialog.
					mActivity.RunOnUiThread(() =>
					{
						ActivityCompat.RequestPermissions(mActivity, new string[] { Manifest.Permission.AccessFineLocation }, PERMISSIONS_REQUEST_FINE_LOCATION);
					});
				}
			}
		}

		/// <summary>
		/// Method for setting up the request
		/// </summary>
		/// <returns></returns>
		public async Task SetupRequest()
		{
			// Updates are asked for every five minutes, but deliveries as close as two minutes
			// apart are accepted when other requests produce fixes sooner.
			locationRequest = new LocationRequest().SetPriority(LocationRequest.PriorityHighAccuracy)		// Set highest possible location accuracy
							   .SetInterval(FIVE_MINUTES)												// Set interval for location updating
							   .SetFastestInterval(TWO_MINUTES);                                        // Set fastest possible interval for location updating

			// The callback holds the activity so each fix can be handed to it on the UI thread.
			locationCallback = new FusedLocationProviderCallback(mActivity);

			mFusedLocationProviderClient = LocationServices.GetFusedLocationProviderClient(mActivity);

			await StartRequestingLocationUpdates();
		}

		///<summary>
		/// Method for checking whether google play services are installed of the device or not
		/// </summary>
		private bool IsGooglePlayServicesInstalled()
		{
			var queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(mActivity);
			if (queryResult == ConnectionResult.Success)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Method for starting asynchronous request of location updates
		/// </summary>
		/// <returns></returns>
		async Task StartRequestingLocationUpdates()
		{
			// Set before awaiting so a stop call during the request still removes the callback.
			mIsRequestingLocationUpdates = true;
			// A null looper makes the provider use the calling thread's looper for callbacks.
			await mFusedLocationProviderClient.RequestLocationUpdatesAsync(locationRequest, locationCallback, null);
		}


		/// <summary>
		/// Method for stopping location updates if the application/use case is no longer in use
		/// </summary>
		public async void StopRequestingLocationUpdates()
		{
			// Guards against removing a callback when updates were never started, since the client
			// is only created in SetupRequest.
			if (mIsRequestingLocationUpdates)
			{
				await mFusedLocationProviderClient.RemoveLocationUpdatesAsync(locationCallback);
			}
		}
	}
}
