/*
 * Shows station search results on a Google map, with a details panel for the tapped station that
 * offers directions, traffic toggling and a comment form saved to Firebase. NewInstance must
 * supply the markers and preferences before the view is created. OnCreateView then requests the
 * map, and OnMapReady adds one marker per station, tagged with its Id, then fits the camera,
 * applies the traffic setting, draws any stored route and pins, and starts the icon downloads.
 * Picasso loads each icon into a MarkerCoordinator, which calls back through UpdateMarker to set
 * that icon on the matching markers. The info-window, directions and comment handlers all use the
 * marker's Tag to find the SearchMarker in mMarkers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using draviToFuelMap.Controller;
using Firebase.Database;
using Square.Picasso;

namespace draviTo.Shared.Android
{
    public class StationMapFragment
        : BaseFragment, IOnMapReadyCallback, GoogleMap.IInfoWindowAdapter, GoogleMap.IOnInfoWindowClickListener, IMapObservor, global::IMarkerCoordinateObservor
    {
        /// <summary>
        /// Null until OnMapReady runs; methods that can be called earlier check it before use.
        /// </summary>
        private GoogleMap mMap;
        /// <summary>
        /// Map markers created in OnMapReady, each tagged with a station Id; UpdateMarker searches
        /// this list when an icon arrives.
        /// </summary>
        private List<Marker> displayedMarkers = new List<Marker>();

        /// <summary>
        /// Station data behind every marker, looked up by Id from the marker Tag.
        /// </summary>
        private List<SearchMarker> mMarkers;
        private MapController mStationMapController;
        private PreferenceStore mPrefs;
        public string MapInfo = "";
        View mMarkerLayout;
        private PolylineOptions mOptions;
        private Polyline mLine;
        private LatLng mLocationPin;
        private Button mBtnLeaveComment, mBtnGetDirections, mBtnSubmitComment;
        private LinearLayout mButtonOptionsLayout, mCommentCompletedView, mleaveCommentView;
        /// <summary>
        /// The marker whose panel was last opened in GetInfoContents; the directions and submit
        /// handlers act on it.
        /// </summary>
        private Marker mSelectedMarker;
        private ImageButton mCloseButton;
        private ImageButton mCloseCompleteButton;
        private TextView mFeedbackTitle;
        private TextView mFeedbackCompleteTitle;
        private EditText mEditText;
        /// <summary>
        /// Holds every icon target handed to Picasso, since Picasso keeps only weak references to
        /// targets and an unreferenced one could be collected before its image loads.
        /// </summary>
        private List<MarkerCoordinator> mCoordinators = new List<MarkerCoordinator>();

        public StationMapFragment()
        {
        }

        /// <summary>
        /// Use this rather than the bare constructor so the markers and preferences are set before
        /// OnCreateView runs.
        /// </summary>
        public static StationMapFragment NewInstance(List<SearchMarker> markers, PreferenceStore prefs)
        {
            StationMapFragment fragment = new StationMapFragment();
            fragment.Construct(markers, prefs);
            return fragment;
        }

        public void Construct(List<SearchMarker> markers, PreferenceStore prefs)
        {
            mMarkers = markers;
            mPrefs = prefs;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Only stores the position; OnMapReady draws it as a default marker, so it must be set
        /// before the map is ready.
        /// </summary>
        public void AddLocationMarker(LatLng latlng)
        {
            mLocationPin = latlng;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                                          Bundle savedInstanceState)
        {
            // When Android recreates the fragment through the parameterless constructor, no
            // preferences are set, so the activity is reloaded and an empty placeholder view is
            // returned.
            if (mPrefs == null)
            {
                ((BaseMainActivity)Activity).ReloadActivity();
                return new View(Context);
            }

            var topView = inflater.Inflate(Resource.Layout.StationMapFragment, container, false);
            mMarkerLayout = topView.FindViewById<RelativeLayout>(Resource.Id.station_marke_container);
            try
            {
                // Reuses a map fragment already attached under the map id, so inflating the layout
                // again does not add a second map; otherwise a new one is created in that slot.
                FragmentManager childFm = ChildFragmentManager;
                var mapFragment = (SupportMapFragment)childFm.FindFragmentById(Resource.Id.map);
                if (mapFragment == null)
                {
                    mapFragment = SupportMapFragment.NewInstance();
                    childFm.BeginTransaction().Replace(Resource.Id.map, mapFragment).Commit();
                }
                // OnMapReady is called back later, once the map is available.
                mapFragment.GetMapAsync(this);
            }
            catch
            {
            }

            OnCreateToolbar(topView, true);
            mBtnTraffic = (Button)topView.FindViewById(Resource.Id.toolbar_button_traffic);

            mBtnTraffic.SetOnClickListener(this);

            mStationMapController = new MapController(this, mPrefs);

            return topView;
        }

        public override void OnClick(View v)
        {
            base.OnClick(v);
            if (v == mBtnTraffic)
            {
                // Flips the stored setting, so each tap alternates between on and off.
                var enabled = mPrefs.GetBool(SharedConstants.TrafficEnabled, false);
                try
                {
                    SetTrafficEnabled(!enabled);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens a maps URL from the stored position to the destination in whatever app handles
        /// ACTION_VIEW.
        /// </summary>
        private void OnOpenMap(double destinationLat, double destinationLng)
        {
            var locCriteria = mStationMapController.GetStoredLongLat();

            double currentLat = Convert.ToDouble(locCriteria["latitude"],
                                                 CultureInfo.InvariantCulture);
            double currentLng = Convert.ToDouble(locCriteria["longitude"],
                                                 CultureInfo.InvariantCulture);

            // A zero latitude or longitude counts as no stored position, and the user sees the
            // location-unavailable alert instead.
            if (currentLat != 0 && currentLng != 0)
            {
                // ToString uses the current culture, so commas are replaced to give dotted
                // decimals; in a comma culture 51.5 renders as "51,5" and becomes "51.5", which
                // keeps the comma between latitude and longitude unambiguous.
                var uri =
                    global::Android.Net.Uri.Parse("https://maps.google.com/maps?saddr="
                                          + currentLat.ToString().Replace(",", ".") + ","
                                          + currentLng.ToString().Replace(",", ".")
                                          + "&daddr=" + destinationLat.ToString().Replace(",", ".")
                                          + "," + destinationLng.ToString().Replace(",", "."));
                var intent = new Intent(Intent.ActionView, uri);

                Activity.StartActivity(intent);
            }
            else
            {
                ShowAlert(mStationMapController.txtLocationUnavailable);
            }
        }

        /// <summary>
        /// Only builds the polyline options; the line is drawn in OnMapReady, so a route must be
        /// supplied before the map is ready to appear.
        /// </summary>
        public void DrawRoute(LatLong[] route)
        {
            mOptions = new PolylineOptions();
            foreach (var point in route)
            {
                mOptions.Add(new LatLng(point.Latitude, point.Longitude));
            }
        }

        private void AddLocationMarker(bool startPin, LatLng latlng)
        {
            // True picks the pin_source icon, false the pin_destination icon.
            var bitmapDescriptor = BitmapDescriptorFactory.FromResource(startPin
                                                                            ? Resource.Drawable.
                                                                                  pin_source
                                                                            : Resource.Drawable.
                                                                                  pin_destination);

            var markerOptions = new MarkerOptions();
            markerOptions.SetIcon(bitmapDescriptor);
            markerOptions.SetPosition(latlng);

            // Before the map is ready the pin is dropped, not queued.
            if (mMap != null)
            {
                mMap.AddMarker(markerOptions);
            }
        }

        /// <summary>
        /// Updates the toolbar indicator and saves the setting even while the map is null;
        /// OnMapReady and OnResume re-read the saved value, so the choice still reaches the map
        /// later.
        /// </summary>
        public void SetTrafficEnabled(bool enabled)
        {
            SetTrafficIndicator(enabled);

            mPrefs.SetValue(enabled, SharedConstants.TrafficEnabled);
            mPrefs.Save();

            try
            {
                if (mMap != null)
                {
                    mMap.TrafficEnabled = enabled;
                }
            }
            catch
            {
            }

        }

        private void FitToMarkerBounds()
        {
            var latlngBounds = new LatLngBounds.Builder();
            // An empty list leaves the camera unchanged, since a bounds builder with no points
            // cannot build.
            if (mMarkers.Count > 0)
            {
                foreach (var marker in mMarkers)
                {
                    latlngBounds.Include(new LatLng(marker.Latitude, marker.Longitude));
                }

                LatLngBounds bounds = latlngBounds.Build();
                int padding = 100; // offset from edges of the map in pixels
                CameraUpdate cu = CameraUpdateFactory.NewLatLngBounds(bounds, padding);
                mMap.AnimateCamera(cu);
            } 
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            mMap = googleMap;

            // A tap on empty map space closes the station panel through MMap_MapClick.
            mMap.MapClick += MMap_MapClick;

            // Rebuilt here so it holds only markers on this map instance.
            displayedMarkers = new List<Marker>();

            foreach (var marker in mMarkers)
            {
                var markerOptions = new MarkerOptions();
                markerOptions.SetPosition(new LatLng(marker.Latitude, marker.Longitude));

                var m = mMap.AddMarker(markerOptions);
                // The Tag ties the marker to its SearchMarker; every lookup converts it back with
                // Convert.ToInt32 or int.TryParse.
                m.Tag = marker.Id;
                displayedMarkers.Add(m);
            }

            FitToMarkerBounds();

            // This fragment supplies the info window contents and handles taps on the window.
            mMap.SetInfoWindowAdapter(this);
            mMap.SetOnInfoWindowClickListener(this);

            SetMapTraffic();

            if (mOptions != null)
            {
                mLine = mMap.AddPolyline(mOptions);
                mLine.Color = (int)global::Android.Graphics.Color.Red;
                mLine.Width = 8f;

                // The route's last point gets the pin_source icon and its first point the
                // pin_destination icon.
                var lastPoint = mOptions.Points.LastOrDefault();
                if (lastPoint != null)
                {
                    AddLocationMarker(true, new LatLng(lastPoint.Latitude, lastPoint.Longitude));
                }

                var firstPoint = mOptions.Points.FirstOrDefault();
                if (firstPoint != null)
                {
                    AddLocationMarker(false, new LatLng(firstPoint.Latitude, firstPoint.Longitude));
                }
            }

            if (mLocationPin != null)
            {
                var markerOptions = new MarkerOptions();
                markerOptions.SetPosition(mLocationPin);
                mMap.AddMarker(markerOptions);
            }

            // Runs last because UpdateMarker searches displayedMarkers, which must already be
            // filled.
            DownloadIcons();
        }

        public override void OnResume()
        {
            base.OnResume();

            mAnalyticsController.OnMapShown();
            // A recreated fragment has no preferences; the activity is restarting.
            if (mPrefs == null) return;

            // Re-applies the saved traffic setting each time the fragment returns.
            SetMapTraffic();
        }

        #region Handlers

        /// <summary>
        /// Resets the panel to its button row, hiding the comment and thank-you views, then hides
        /// the whole panel. The event args are never read, so RefreshFragment can pass null.
        /// </summary>
        private void MMap_MapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
            if (mMarkerLayout != null)
            {
                mButtonOptionsLayout = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.buttonOptionsLayout);
                mCommentCompletedView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentCompletedView);
                mleaveCommentView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentView);

                mleaveCommentView.Visibility = ViewStates.Gone;
                mButtonOptionsLayout.Visibility = ViewStates.Visible;
                mCommentCompletedView.Visibility = ViewStates.Gone;

                mMarkerLayout.Visibility = ViewStates.Gone;
            }
        }
        #endregion

        private void SetMapTraffic()
        {
            var enabled = mPrefs.GetBool(SharedConstants.TrafficEnabled, false);
            SetTrafficEnabled(enabled);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void DownloadIcons()
        {
           // One coordinator per station, even when several stations share an icon URL; each
           // download then updates every marker with that URL.
           mCoordinators = new List<MarkerCoordinator>();

            var urls = mMarkers.Select(d => d.IconUrl).ToArray();
            foreach (var url in urls)
            {
                var coordinator = new MarkerCoordinator(this, url);
                mCoordinators.Add(coordinator);
                // Picasso loads asynchronously and hands the bitmap to the coordinator, which
                // reports back through UpdateMarker.
                Picasso.With(Context).Load(url).Into(coordinator); 
            } 
        }

        /// <summary>
        /// Downloads synchronously, blocking the calling thread; returns null when no bytes come
        /// back.
        /// </summary>
        private Bitmap GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;

            using (var webClient = new WebClient())
            {
                var imageBytes = webClient.DownloadData(url);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }

            return imageBitmap;
        }

        /// <summary>
        /// Runs the same path as tapping the info window, for the panel's directions button.
        /// </summary>
        public void getDirectionsClicked(object sender, EventArgs e)
        {
            if (mSelectedMarker != null)
            {
                OnInfoWindowClick(mSelectedMarker);
            }
        }

        /// <summary>
        /// The map calls this because GetInfoWindow returns null. Returning null here as well
        /// leaves the map's default window in place, while the station details appear in this
        /// fragment's own panel as a side effect.
        /// </summary>
        public View GetInfoContents(Marker marker)
        { 
            if (mMarkerLayout != null && marker.Tag != null)
            {
                // FindViewById returns the same button objects each time, so handlers from an
                // earlier open are removed first; without this, every open would add another
                // handler and a single tap would run it several times.
                if (mBtnLeaveComment != null)
                {
                    mBtnLeaveComment.Click -= BtnLeaveComment_Click;
                }

                if (mBtnGetDirections != null)
                {
                    mBtnGetDirections.Click -= getDirectionsClicked;
                }

                if (mBtnSubmitComment != null)
                {
                    mBtnSubmitComment.Click -= BtnSubmitComment_Click;
                }

                if (mEditText != null)
                {
                    mEditText.TextChanged -= MEditText_TextChanged;
                }

                if(mCloseCompleteButton != null)
                {
                    mCloseCompleteButton.Click -= BtnClose_Click;
                }

                if(mCloseButton != null)
                {
                    mCloseButton.Click -= BtnClose_Click;
                }

                mSelectedMarker = marker;
                mMarkerLayout.Visibility = ViewStates.Visible;

                var txtTitle = (TextView)mMarkerLayout.FindViewById(Resource.Id.titleLabel);
                var txtAddress = (TextView)mMarkerLayout.FindViewById(Resource.Id.addressText);

                mBtnGetDirections = (Button)mMarkerLayout.FindViewById(Resource.Id.btnGetDirections);
                mBtnGetDirections.Click += getDirectionsClicked;
                mBtnGetDirections.Text = MapController.getDirectionsText();

                mBtnLeaveComment = mMarkerLayout.FindViewById<Button>(Resource.Id.btnLeaveComment);
                mBtnLeaveComment.Text = draviTo.Translations.GlobalLanguages.ReportProblemButtonTitle;
                ((RelativeLayout)mBtnLeaveComment.Parent).Visibility = App.Configuration.CanReportOnStations ?
                                                                                      ViewStates.Visible : ViewStates.Gone;
                mBtnLeaveComment.Click += BtnLeaveComment_Click;

                var searchMarker = (from x in mMarkers
                                    where x.Id == Convert.ToInt32(marker.Tag)
                                    select x).FirstOrDefault();
                if (searchMarker != null)
                {
                    txtTitle.Text = searchMarker.Title;
                    // Address text is the subtitle (if any), then the address lines, then the
                    // network details (if any), each on its own line.
                    var subTitle = string.IsNullOrEmpty(searchMarker.SubTitle) ? "" : searchMarker.SubTitle + System.Environment.NewLine;
                    txtAddress.Text = subTitle + String.Join(System.Environment.NewLine, searchMarker.address)
                                      + (string.IsNullOrEmpty(searchMarker.NetworkDetails) ? "" : System.Environment.NewLine + searchMarker.NetworkDetails);
                }


            }



            return null;
        }

        /// <summary>
        /// Switches the panel to the comment form, sets its texts and wires its buttons. The submit
        /// button starts disabled and is enabled by MEditText_TextChanged.
        /// </summary>
        private void BtnLeaveComment_Click(object sender, EventArgs e)
        {
            mleaveCommentView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentView);
            mleaveCommentView.Visibility = ViewStates.Visible;

            mFeedbackTitle = mMarkerLayout.FindViewById<TextView>(Resource.Id.feedbackTitle);
            mFeedbackTitle.Text = draviTo.Translations.GlobalLanguages.EnterComment; 

            mFeedbackCompleteTitle = mMarkerLayout.FindViewById<TextView>(Resource.Id.feedbackCompleteTitle);
            mFeedbackCompleteTitle.Text = draviTo.Translations.GlobalLanguages.EnterComment;

            mCloseButton = mMarkerLayout.FindViewById<ImageButton>(Resource.Id.close_button);
            mCloseCompleteButton = mMarkerLayout.FindViewById<ImageButton>(Resource.Id.close_fc_button);

            mButtonOptionsLayout = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.buttonOptionsLayout);
            mButtonOptionsLayout.Visibility = ViewStates.Gone;

            mCommentCompletedView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentCompletedView);

            mEditText = mleaveCommentView.FindViewById<EditText>(Resource.Id.edit_text);
            // Clears any text left from a previous comment.
            mEditText.Text = ""; 

            mEditText.TextChanged += MEditText_TextChanged;

            mBtnSubmitComment = mMarkerLayout.FindViewById<Button>(Resource.Id.btnSubmitComment);
            mBtnSubmitComment.Text = draviTo.Translations.GlobalLanguages.Send;

            TextView thankYouText = mMarkerLayout.FindViewById<TextView>(Resource.Id.feedbackCompletePara);
            thankYouText.Text = draviTo.Translations.GlobalLanguages.ThankYou;

            mBtnSubmitComment.Enabled = false;

            mBtnSubmitComment.Click += BtnSubmitComment_Click;

            // Both close buttons, of the comment view and of the completed view, close the panel.
            mCloseCompleteButton.Click += BtnClose_Click;
            mCloseButton.Click += BtnClose_Click;
        }

        private void MEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any non-empty text enables sending; deleting all of it disables it again.
            mBtnSubmitComment.Enabled = mEditText.Text.Length > 0;
        }

        /// <summary>
        /// Same reset as a tap on the map: back to the button row, then hide the panel.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            mButtonOptionsLayout = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.buttonOptionsLayout);
            mleaveCommentView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentView);
            mCommentCompletedView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentCompletedView);

            mleaveCommentView.Visibility = ViewStates.Gone;
            mButtonOptionsLayout.Visibility = ViewStates.Visible;
            mCommentCompletedView.Visibility = ViewStates.Gone;

            mMarkerLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows the thank-you view and writes the comment for the selected station to Firebase.
        /// </summary>
        private void BtnSubmitComment_Click(object sender, EventArgs e)
        {
            mButtonOptionsLayout = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.buttonOptionsLayout);
            mleaveCommentView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentView);
            mCommentCompletedView = mMarkerLayout.FindViewById<LinearLayout>(Resource.Id.leaveCommentCompletedView);

            var titleLabel = (TextView)mMarkerLayout.FindViewById(Resource.Id.titleLabel);

            mleaveCommentView.Visibility = ViewStates.Gone;
            mCommentCompletedView.Visibility = ViewStates.Visible;
            mButtonOptionsLayout.Visibility = ViewStates.Gone;

            var database = FirebaseDatabase.GetInstance("https://comments-db.example");

            var reference = database.Reference;

            // Each comment goes under a new key built from a fresh GUID, so comments never
            // overwrite each other.
            var commentReference = reference.Child("comments_-" + Guid.NewGuid().ToString());

            // Assumes mSelectedMarker was set by GetInfoContents and matches a station; the phone
            // and site fields below read from that match.
            var searchMarker = (from x in mMarkers
                                where x.Id == Convert.ToInt32(mSelectedMarker.Tag)
                                select x).FirstOrDefault();

            var txtAddress = (TextView)mMarkerLayout.FindViewById(Resource.Id.addressText);

            // The station field combines the title and the address with the line breaks replaced;
            // a title "A" and address lines "B" and "C" give "A B, C".
            commentReference.Child("station").SetValue(titleLabel.Text + " " + txtAddress.Text.Replace(System.Environment.NewLine, ", "));
            commentReference.Child("comment").SetValue(mEditText.Text);
            commentReference.Child("date_created").SetValue(DateTime.Now.ToString("dd-MMM-yy HH:mm"));
            commentReference.Child("phone").SetValue(searchMarker.Phone);
            commentReference.Child("network").SetValue(((BaseMainActivity)Activity).CurrentMapInfo);

            commentReference.Child("siteID").SetValue(searchMarker.StationNumber);

            commentReference.Push();
        }

        /// <summary>
        /// Returning null tells the map to use its default frame and ask GetInfoContents for the
        /// contents.
        /// </summary>
        public View GetInfoWindow(Marker marker)
        {
            return null;
        }

        public void AddMarker(double longitude, double latitude, string imageUrl, bool currentLocation, string name,
                               string subbrand, string[] address, string networkDetails, string stationID, string phone)
        {
        }

        public void RefreshMap()
        { 
        }

        public void RefreshFragment(List<SearchMarker> markers)
        {
            // Removes the old markers and clears the whole map, including the route and location
            // pins, before the controller gets the new list. A panel open on an old marker is
            // closed with it.
            ClearStationMarkers();
            mLocationPin = null;
            MMap_MapClick(this, null);

            mMarkers = markers;
            mStationMapController.SetMarkers(markers);

            mStationMapController.OnReady();
        }

        public void SetMarkers(List<SearchMarker> markers)
        {
            // Passes the list to the controller only; mMarkers and the map stay unchanged.
            mStationMapController.SetMarkers(markers);
        }

        /// <summary>
        /// Looks up the station by the marker Tag and opens directions to it; a station at zero
        /// latitude or longitude gets the location-unavailable alert.
        /// </summary>
        public void OnInfoWindowClick(Marker marker)
        {
            var searchMarker = (from d in mMarkers
                where d.Id == Convert.ToInt32(marker.Tag)
                select d).FirstOrDefault();

            if (searchMarker != null)
            {
                double destinationLng = searchMarker.Longitude;
                double destinationLat = searchMarker.Latitude;

                if (destinationLng != 0 && destinationLat != 0)
                {
                    OnOpenMap(destinationLat, destinationLng);
                }
                else
                {
                    ShowAlert(mStationMapController.txtLocationUnavailable);
                }

            }


        }

        /// <summary>
        /// Clears the marker and coordinator lists, then, if the map exists, removes everything
        /// drawn on it and resets its zoom limits.
        /// </summary>
        public void ClearStationMarkers()
        {
            displayedMarkers.Clear();
            mCoordinators.Clear();
            if (mMap != null)
            {
                mMap.Clear();
                mMap.ResetMinMaxZoomPreference();
            }
        }

        void global::IMarkerCoordinateObservor.UpdateMarker(Bitmap bitmap, string url)
        {
            // Scaled by screen density, then built into one descriptor that is shared by every
            // marker using this URL.
            var descriptor = BitmapDescriptorFactory.FromBitmap(ImageManager.ReSizeMarker(bitmap, Resources.DisplayMetrics.Density));
            // Collects the Id of each station whose icon URL matches, so a shared icon updates all
            // of them.
            var ids = mMarkers.FindAll(x => x.IconUrl == url).Select(x => x.Id).ToList();
            foreach (var marker in displayedMarkers)
            {
                var stationId = 0;
                // Markers whose Tag does not parse as an int are skipped.
                if (int.TryParse(marker.Tag.ToString(), out stationId))
                {
                    if (ids.Contains(stationId))
                    {
                        // The icon is set on the UI thread, since the callback may run on another
                        // thread and markers must be changed on the UI thread.
                        Activity.RunOnUiThread(() =>
                        {
                            marker.SetIcon(descriptor);
                        });
                    }
                }
            }
        }
    }
}
