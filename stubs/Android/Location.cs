// Stand-in for Android: Android.Locations (LocationManager) and Google Play services Location
// (fused provider). Both deliver the fixes typed at the device, once location permission is granted.
// Also the runtime-permission state and its Allow/Deny dialog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Locations;
using Android.OS;

namespace Android.Locations
{
    public enum Accuracy { Fine = 1, Coarse = 2 }
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        internal string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps", NetworkProvider = "network", PassiveProvider = "passive";
        internal static LocationManager Instance = new LocationManager();
        // One registration per listener; a new request replaces the listener's provider.
        internal readonly Dictionary<ILocationListener, string> Listeners = new Dictionary<ILocationListener, string>();

        /// <summary>
        /// Both arguments are ignored and gps and network always come back; the real
        /// LocationManager filters providers by the criteria and, with enabledOnly, returns only
        /// enabled ones.
        /// </summary>
        public IList<string> GetProviders(Criteria criteria, bool enabledOnly) => new List<string> { GpsProvider, NetworkProvider };

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            // Android throws Java.Lang.SecurityException here; this stub throws
            // UnauthorizedAccessException with the message text instead.
            if (!Permissions.IsGranted(Manifest.Permission.AccessFineLocation)) throw new UnauthorizedAccessException("SecurityException: \"" + provider + "\" location provider requires ACCESS_FINE_LOCATION permission");
            // minTime and minDistance are ignored, so every fix reaches the listener; on Android
            // they limit how often updates arrive.
            Listeners[listener] = provider;
        }

        public void RemoveUpdates(ILocationListener listener) { Listeners.Remove(listener); }
    }
}

namespace Android.Gms.Location
{
    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        internal int Priority;
        internal long Interval, FastestInterval;
        public LocationRequest SetPriority(int priority) { Priority = priority; return this; }
        public LocationRequest SetInterval(long millis) { Interval = millis; return this; }
        public LocationRequest SetFastestInterval(long millis) { FastestInterval = millis; return this; }
    }

    public class LocationAvailability : Java.Lang.Object
    {
        public bool IsLocationAvailable { get; internal set; }
    }

    public class LocationResult : Java.Lang.Object
    {
        internal LocationResult(IList<Android.Locations.Location> locations) { Locations = locations; }
        public IList<Android.Locations.Location> Locations { get; }
    }

    public class LocationCallback : Java.Lang.Object
    {
        public virtual void OnLocationAvailability(LocationAvailability locationAvailability) { }
        public virtual void OnLocationResult(LocationResult result) { }
    }

    public static class LocationServices
    {
        public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
    }

    public class FusedLocationProviderClient : Java.Lang.Object
    {
        internal static readonly List<LocationCallback> Callbacks = new List<LocationCallback>();

        // Registers the callback (on the main looper); a fix already known is delivered soon after.
        public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Java.Lang.Object looper)
        {
            if (!Permissions.IsGranted(Manifest.Permission.AccessFineLocation)) throw new UnauthorizedAccessException("SecurityException: Client must have ACCESS_FINE_LOCATION permission");
            lock (Callbacks) if (!Callbacks.Contains(callback)) Callbacks.Add(callback);
            var last = global::Android.Host.Locations.Last;
            if (last != null) MainLooper.Instance.Post(() => { lock (Callbacks) if (!Callbacks.Contains(callback)) return; callback.OnLocationResult(new LocationResult(new[] { last })); }, 0);
            // The request's priority and intervals and the looper argument do not affect delivery
            // here, since callbacks always run on the main looper. The real client honours the
            // request settings and uses the given looper.
            return Task.CompletedTask;
        }

        public Task RemoveLocationUpdatesAsync(LocationCallback callback)
        {
            lock (Callbacks) Callbacks.Remove(callback);
            return Task.CompletedTask;
        }
    }
}

namespace Android.Host
{
    using Android.Gms.Location;

    // Hands a device fix to every location listener and fused callback (when permitted).
    internal static class Locations
    {
        internal static Location Last;

        public static void Deliver(double latitude, double longitude)
        {
            var fix = new Location(LocationManager.GpsProvider) { Latitude = latitude, Longitude = longitude };
            Last = fix;
            if (!Permissions.IsGranted(Manifest.Permission.AccessFineLocation))
            {
                AndroidHost.WriteLog("[log] location: permission not granted, fix not delivered");
                return;
            }
            foreach (var l in LocationManager.Instance.Listeners.Keys.ToList())
                l.OnLocationChanged(new Location(LocationManager.Instance.Listeners[l]) { Latitude = latitude, Longitude = longitude });
            List<LocationCallback> callbacks;
            lock (FusedLocationProviderClient.Callbacks) callbacks = FusedLocationProviderClient.Callbacks.ToList();
            foreach (var c in callbacks) c.OnLocationResult(new LocationResult(new[] { fix }));
        }

        public static void Reset()
        {
            Last = null;
            LocationManager.Instance = new LocationManager();
            lock (FusedLocationProviderClient.Callbacks) FusedLocationProviderClient.Callbacks.Clear();
        }
    }

    // Runtime permissions: all start denied; granted ones are kept in <data>/permissions.txt.
    internal static class Permissions
    {
        static string FilePath => Path.Combine(AndroidHost.DataDir, "permissions.txt");

        public static bool IsGranted(string permission)
            => File.Exists(FilePath) && File.ReadAllLines(FilePath).Contains(permission);

        static void Grant(string permission)
        {
            if (IsGranted(permission)) return;
            Directory.CreateDirectory(AndroidHost.DataDir);
            File.AppendAllLines(FilePath, new[] { permission });
        }

        public static void Request(Activity activity, string[] permissions, int requestCode)
        {
            void Result(string[] names, Permission[] results)
                => MainLooper.Instance.Post(() => activity.OnRequestPermissionsResult(requestCode, names, results), 0);

            if (permissions.All(IsGranted)) { Result(permissions, permissions.Select(_ => Permission.Granted).ToArray()); return; }
            bool pending;
            lock (AlertDialog.Open) pending = AlertDialog.Open.Any(d => d.IsPermissionRequest);
            if (pending) { Result(new string[0], new Permission[0]); return; }

            var what = permissions.Any(p => p.Contains("LOCATION")) ? "access this device's location" : string.Join(", ", permissions);
            var dialog = new AlertDialog(activity) { IsPermissionRequest = true };
            dialog.SetTitle("Allow " + AndroidHost.AppLabel + " to " + what + "?");
            void Answer(bool allow)
            {
                if (allow) foreach (var p in permissions) Grant(p);
                Result(permissions, permissions.Select(p => IsGranted(p) ? Permission.Granted : Permission.Denied).ToArray());
            }
            dialog.Buttons[AlertDialog.Positive] = ("Allow", (s, e) => Answer(true));
            dialog.Buttons[AlertDialog.Negative] = ("Deny", (s, e) => Answer(false));
            dialog.Cancelled = () => Answer(false);
            dialog.Show();
        }
    }
}
