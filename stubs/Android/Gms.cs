// Stand-in for Android: Google Play services Maps (GoogleMap keeps markers, polylines, camera and
// traffic), Common (availability check) and Analytics (each hit goes to the device log).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Latitude and longitude are kept as given in this stub; Google Maps clamps latitude to
        /// -90..90 and wraps longitude into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override string ToString() => Latitude.ToString("0.00000", System.Globalization.CultureInfo.InvariantCulture) + "," + Longitude.ToString("0.00000", System.Globalization.CultureInfo.InvariantCulture);
    }

    public class LatLngBounds : Java.Lang.Object
    {
        internal LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
        internal LatLng Southwest, Northeast;
        internal LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);
        public override string ToString() => Southwest + " to " + Northeast;

        public class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();
            public Builder Include(LatLng point) { points.Add(point); return this; }
            public LatLngBounds Build()
            {
                if (points.Count == 0) throw new InvalidOperationException("no included points");
                // This stub takes the plain minimum and maximum, so points on both sides of the
                // 180th meridian give a box running the long way round; the Maps builder picks the
                // narrower span.
                return new LatLngBounds(new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                                        new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(string description) { Description = description; }
        internal readonly string Description;
        public override string ToString() => Description;
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(ResourceNames.Drawable(resourceId) ?? "#" + resourceId);
        public static BitmapDescriptor FromBitmap(Android.Graphics.Bitmap image) => new BitmapDescriptor(image.ToString());
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position;
        internal BitmapDescriptor Icon;
        public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public class Marker : Java.Lang.Object
    {
        internal LatLng Position;
        internal BitmapDescriptor Icon;
        public Java.Lang.Object Tag { get; set; }
        public void SetIcon(BitmapDescriptor icon) { Icon = icon; }
    }

    public class PolylineOptions : Java.Lang.Object
    {
        public IList<LatLng> Points { get; } = new List<LatLng>();
        public PolylineOptions Add(params LatLng[] points) { foreach (var p in points) Points.Add(p); return this; }
    }

    public class Polyline : Java.Lang.Object
    {
        internal List<LatLng> Points;
        public int Color { get; set; } = unchecked((int)0xFF000000);
        public float Width { get; set; } = 10f;
    }
}

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback { void OnMapReady(GoogleMap googleMap); }

    public class CameraUpdate : Java.Lang.Object
    {
        internal LatLngBounds Bounds;
        internal int Padding;
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate { Bounds = bounds, Padding = padding };
    }

    public class GoogleMap : Java.Lang.Object
    {
        internal readonly List<Marker> Markers = new List<Marker>();
        internal readonly List<Polyline> Polylines = new List<Polyline>();
        internal LatLng CameraTarget = new LatLng(0, 0);
        internal LatLngBounds CameraBounds;
        internal Marker InfoWindowMarker;
        IInfoWindowAdapter infoWindowAdapter;
        IOnInfoWindowClickListener infoWindowClickListener;

        public bool TrafficEnabled { get; set; }
        public event EventHandler<MapClickEventArgs> MapClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker { Position = options.Position, Icon = options.Icon };
            Markers.Add(marker);
            return marker;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var line = new Polyline { Points = options.Points.ToList() };
            Polylines.Add(line);
            return line;
        }

        public void AnimateCamera(CameraUpdate update)
        {
            // Padding is ignored and the camera jumps at once to the bounds' centre; Google Maps
            // animates the move and chooses a zoom fitting the padded bounds.
            CameraBounds = update.Bounds;
            CameraTarget = update.Bounds.Center;
        }

        public void Clear() { Markers.Clear(); Polylines.Clear(); InfoWindowMarker = null; }
        /// <summary>
        /// Does nothing: this map keeps no zoom levels.
        /// </summary>
        public void ResetMinMaxZoomPreference() { }
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) { infoWindowAdapter = adapter; }
        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) { infoWindowClickListener = listener; }

        // Host side: a marker tap opens its info window (asking the adapter) and centres it.
        internal void TapMarker(Marker marker)
        {
            InfoWindowMarker = marker;
            CameraTarget = marker.Position;
            if (infoWindowAdapter != null && infoWindowAdapter.GetInfoWindow(marker) == null) infoWindowAdapter.GetInfoContents(marker);
        }

        internal bool TapInfoWindow()
        {
            if (InfoWindowMarker == null) return false;
            infoWindowClickListener?.OnInfoWindowClick(InfoWindowMarker);
            return true;
        }

        internal void TapMap(LatLng point)
        {
            InfoWindowMarker = null;
            MapClick?.Invoke(this, new MapClickEventArgs(point ?? CameraTarget));
        }

        public interface IInfoWindowAdapter
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public interface IOnInfoWindowClickListener { void OnInfoWindowClick(Marker marker); }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point) { Point = point; }
            public LatLng Point { get; }
        }
    }

    public class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        internal readonly GoogleMap Map = new GoogleMap();

        public static SupportMapFragment NewInstance() => new SupportMapFragment();

        // The callback gets the map in a later message on the main looper.
        public void GetMapAsync(IOnMapReadyCallback callback) => MainLooper.Instance.Post(() => callback.OnMapReady(Map), 0);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new MapSurface(Context, Map);
    }
}

namespace Android.Host
{
    // The view a map fragment shows; the screen print lists its map's state.
    internal sealed class MapSurface : Android.Widget.FrameLayout
    {
        internal readonly Android.Gms.Maps.GoogleMap Map;
        public MapSurface(Context context, Android.Gms.Maps.GoogleMap map) : base(context) { Map = map; }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult { public const int Success = 0; }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        /// <summary>
        /// Always reports success, whatever the device; the real check can report missing or
        /// outdated Play services.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics : Java.Lang.Object
    {
        static readonly GoogleAnalytics instance = new GoogleAnalytics();
        public static GoogleAnalytics GetInstance(Context context) => instance;
        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
    }

    public class Tracker : Java.Lang.Object
    {
        readonly string trackingId;
        string screenName;
        internal Tracker(string trackingId) { this.trackingId = trackingId; }

        public void SetScreenName(string screenName) { this.screenName = screenName; }

        // Writes the hit to the device log, e.g. "[analytics] screen LanguageScreen".
        public void Send(IDictionary<string, string> hit)
        {
            hit.TryGetValue("&t", out var type);
            // Only the hit type is read and nothing is sent over the network, unlike the Analytics
            // library.
            AndroidHost.WriteLog(type == "screenview" ? "[analytics] screen " + screenName : "[analytics] " + type + " " + screenName);
        }
    }

    public static class HitBuilders
    {
        public class ScreenViewBuilder : Java.Lang.Object
        {
            public IDictionary<string, string> Build() => new Dictionary<string, string> { ["&t"] = "screenview" };
        }
    }
}
