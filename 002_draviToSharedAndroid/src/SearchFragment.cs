/*
 * Drives a station search screen: it inflates the layout, labels its controls with text from a
 * SearchController, and routes taps and checkbox changes into one of four searches. The user picks
 * a near-location mode or an along-route mode, and the visible layout decides which search
 * OnSearch starts. Results go to the ISearchObservor or, for address lookups, back through
 * OnLocationFound and OnLocationNotFound. Three collapsible option lists for facilities, networks
 * and network options are rebuilt from the controller, and each item checkbox reports its changes
 * through an OptionSelectionObservor. Construct must run before OnCreateView, and the view must
 * exist before ClearTextFields or RefreshDropDowns are called.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using System.Linq;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Animation;
using Android.Support.V4.App;
using System.Net;
using Android;
using Android.App;

namespace draviTo.Shared.Android
{
    /// <summary>
    /// The fragment is its own click and checkbox listener, so every registered control reports to
    /// OnClick or OnCheckedChanged, which tell the senders apart by reference.
    /// </summary>
    public class SearchFragment : BaseFragment, CompoundButton.IOnCheckedChangeListener, View.IOnClickListener, ILocationObservor
    {
		Button mSearchButton;
		Button mToolbarSearchButton;
        Button mTrafficButton;
        CheckBox mLocationCheckbox;
        CheckBox mAlongRouteCheckbox;
		CheckBox mCurrentLocationCheckbox;
		CheckBox mCurrentLocationAlongRouteCheckbox;

        LinearLayout mLocationLayout;
        LinearLayout mAlongRouteLayout;

        LinearLayout mFacilitiesList;
        LinearLayout mNetworkList;
        LinearLayout mNetworkOptionsList;

        ImageButton mBtnFacilities;
        ImageButton mBtnNetwork;
        ImageButton mBtnNetworkOptions;

        PreferenceStore mPrefs;
        SearchController mSearchController;

        NetworkSelectionController mNetworkController;
        INetworkSelectionObservor mNetworkObservor;

        EditText mLocationSearchBox, mToBox, mFromBox;
        ISearchObservor mSearchObservor;

        TextView mFacilityLabel;
        TextView mNetworkOptionsLabel;
        TextView mNetworkLabel;
		ScrollView mScrollView;

        /// <summary>
        /// Set from outside to request a network refresh; OnCreateView consumes it, so the refresh
        /// runs on the next view creation only.
        /// </summary>
        public bool SettingsNeedUpdating;
        /// <summary>
        /// Consumed in OnResume, which clears the three text fields and then resets the flag.
        /// </summary>
        public bool TextFieldsNeedsClearing;

        public SearchFragment() { }

		/// <summary>
		/// Stores what OnCreateView needs; a fragment created without this call has null
		/// preferences and reloads the activity instead of building its view.
		/// </summary>
		public void Construct(PreferenceStore prefs, INetworkSelectionObservor networkObservor, ISearchObservor searchObservor)
		{
			mPrefs = prefs;
			mNetworkObservor = networkObservor;
			mSearchObservor = searchObservor;
		}

        /// <summary>
        /// Runs Construct right after the parameterless constructor, so the returned fragment can
        /// build its view.
        /// </summary>
        public static SearchFragment NewInstance(PreferenceStore prefs, INetworkSelectionObservor networkObservor, ISearchObservor searchObservor)
        {
            var fragment = new SearchFragment();
            fragment.Construct(prefs, networkObservor, searchObservor);
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public void LocationProvided(Location location)
        {
            try
            {
                // Updates that arrive before OnCreateView has built the controller, or without a
                // location, are ignored. Any exception from the controller is discarded, and
                // longitude is passed before latitude.
                if ((mSearchController != null) && (location != null))
                {
					mSearchController.UserLocationUpdateReceived(location.Longitude, location.Latitude);
                }
            }
            catch { }
        }

		/// <summary>
		/// Needs the view to exist, since the three fields are found in OnCreateView.
		/// </summary>
		public void ClearTextFields()
		{
			mLocationSearchBox.Text = "";
			mFromBox.Text = "";
			mToBox.Text = "";
		}

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Just restart everything if the preferences are missing
            if (mPrefs == null)
            {
                ((BaseMainActivity)Activity).ReloadActivity();
                return new View(base.Context);
            }
                
            var view = inflater.Inflate(Resource.Layout.searchfragment, container, false);

            // This controller supplies the label texts read before RefreshDropDowns; that method
            // replaces it with a new instance built from the same inputs, and the new one serves
            // searches and option rows.
            mSearchController = new SearchController(mPrefs, App.Configuration.GeolocationKey);
            view.FindViewById<TextView>(Resource.Id.lblStationFind).Text = mSearchController.TxtStationFinder;

            mLocationLayout = view.FindViewById<LinearLayout>(Resource.Id.locationLayout);
            mAlongRouteLayout = view.FindViewById<LinearLayout>(Resource.Id.alongRouteLayout);

			mLocationCheckbox = view.FindViewById<CheckBox>(Resource.Id.nearLocationCheckBox);
			mLocationCheckbox.Text = mSearchController.TxtNearLocation;

			mAlongRouteCheckbox = view.FindViewById<CheckBox>(Resource.Id.alongRouteCheckBox);
			mAlongRouteCheckbox.Text = mSearchController.TxtAlongRoute;

			mCurrentLocationCheckbox = view.FindViewById<CheckBox>(Resource.Id.locationCheckbox);
			view.FindViewById<TextView>(Resource.Id.lblUseLocation).Text = mSearchController.TxtCurrentLocation;

			mCurrentLocationAlongRouteCheckbox = view.FindViewById<CheckBox>(Resource.Id.locationAlongRouteCheckbox);
			view.FindViewById<TextView>(Resource.Id.lblUseLocationAlongRoute).Text = mSearchController.TxtCurrentLocation;

			foreach (CheckBox checkBox in new CheckBox[] { mLocationCheckbox, mAlongRouteCheckbox, mCurrentLocationCheckbox, mCurrentLocationAlongRouteCheckbox}) {
				checkBox.SetOnCheckedChangeListener (this);
				SetCheckBoxSpacing (checkBox);
			}


            mFacilitiesList = view.FindViewById<LinearLayout>(Resource.Id.facilitiesList);
            // Lists start Gone, which is the only state from which AnimateListUpdate will expand
            // them.
            mFacilitiesList.Visibility = ViewStates.Gone;
            mNetworkList = view.FindViewById<LinearLayout>(Resource.Id.networkList);
            mNetworkList.Visibility = ViewStates.Gone;
            mNetworkOptionsList = view.FindViewById<LinearLayout>(Resource.Id.networkOptionList);
            mNetworkOptionsList.Visibility = ViewStates.Gone;

            mBtnFacilities = view.FindViewById<ImageButton>(Resource.Id.btnFacilities);
            mBtnNetwork = view.FindViewById<ImageButton>(Resource.Id.btnNetwork);
            mBtnNetworkOptions = view.FindViewById<ImageButton>(Resource.Id.btnNetworkOptions);

			mLocationSearchBox = view.FindViewById<EditText>(Resource.Id.locationSearchBox);
			mToBox = view.FindViewById<EditText>(Resource.Id.txtTo);
			mFromBox = view.FindViewById<EditText>(Resource.Id.txtFrom);

			mSearchButton = view.FindViewById<Button>(Resource.Id.btnSearch);
            mSearchButton.SetOnClickListener(this);

            foreach (ImageButton btn in new ImageButton[] { mBtnFacilities, mBtnNetwork, mBtnNetworkOptions })
            {
                btn.SetOnClickListener(this);
            }

            mToolbarSearchButton = view.FindViewById<Button>(Resource.Id.toolbar_button_search);
            mToolbarSearchButton.SetOnClickListener(this);

            mTrafficButton = view.FindViewById<Button>(Resource.Id.toolbar_button_traffic);
            mTrafficButton.SetOnClickListener(this);

            // Starts in near-location mode: location layout shown, along-route layout hidden, and
            // the location checkbox disabled so the active mode cannot be unchecked.
            ToggleOption(false);

            mNetworkController = new NetworkSelectionController(mPrefs, mNetworkObservor);
            mMainContent = view.FindViewById<FrameLayout>(Resource.Id.mainContent);
			mScrollView = view.FindViewById<ScrollView>(Resource.Id.searchScrollView);

            mLoader = view.FindViewById<FrameLayout>(Resource.Id.progressSpinner);
            ShowLoader(false);
            // A pending settings refresh is started only once per flag set, and the loader is
            // shown while it runs.
            if (SettingsNeedUpdating)
            {
                mNetworkController.RefreshNetwork();
                ShowLoader(true);
				SettingsNeedUpdating = false;
            }

            // Needs the list layouts and buttons found above.
            RefreshDropDowns();

            view.FindViewById<TextView>(Resource.Id.locationLabel).Text = mSearchController.TxtLocation;
            view.FindViewById<TextView>(Resource.Id.fromLabel).Text = mSearchController.TxtFrom;
            view.FindViewById<TextView>(Resource.Id.toLabel).Text = mSearchController.TxtTo;
            view.FindViewById<Button>(Resource.Id.btnSearch).Text = mSearchController.TxtSearch;

			mFacilityLabel = view.FindViewById<TextView>(Resource.Id.lblSiteFacilities);
			mFacilityLabel.Text = mSearchController.TxtSiteFacilities;

			mNetworkLabel = view.FindViewById<TextView>(Resource.Id.lblSearchByNetwork);
			mNetworkLabel.Text = mSearchController.TxtSearchByNetwork;

            mNetworkOptionsLabel = view.FindViewById<TextView>(Resource.Id.lblNetworkOptions);
            mNetworkOptionsLabel.Text = mSearchController.TxtNetworkOptions;

            OnCreateToolbar(view, false);
			mSplashFragment = view.FindViewById<FrameLayout>(Resource.Id.splash_parent);
            return view;
        }


		/// <summary>
		/// Below API level 17 the left padding grows by 10 dp converted to pixels with rounding: at
		/// density 1.5 it adds (int)(15 + 0.5) = 15 px. From level 17 on, the left padding is set
		/// to 20 raw pixels, replacing the existing value.
		/// </summary>
		void SetCheckBoxSpacing(CheckBox checkBox){
			// this method sets the space between the checkbox and its text
			// some devices do not take into account the spacing defined in the checkbox drawable
			if ((int)Build.VERSION.SdkInt < 17) {
				//retrieve device density
				var density = Resources.DisplayMetrics.Density;
				// set Padding (L,T,R,B)
				checkBox.SetPadding (checkBox.PaddingLeft+(int)(10.0f * density + 0.5f), checkBox.PaddingTop, checkBox.PaddingRight, checkBox.PaddingBottom);
			}else{
				//for new and emulators, it works well
				checkBox.SetPadding (20, checkBox.PaddingTop, checkBox.PaddingRight, checkBox.PaddingBottom);
			}

		}

		/// <summary>
		/// Rebuilds the controller from the current preferences so the lists reflect changed
		/// settings, then rebuilds each list and enables its button only when it has items.
		/// </summary>
		public void RefreshDropDowns()
        {
            mSearchController = new SearchController(mPrefs, App.Configuration.GeolocationKey);
            var inflator = LayoutInflater.From(Context);
            BuildViewList(inflator, mFacilitiesList, mSearchController.Facilities, OptionSelectionObservor.OptionCategory.Facility, mBtnFacilities);
            BuildViewList(inflator, mNetworkList, mSearchController.Networks, OptionSelectionObservor.OptionCategory.Network, mBtnNetwork);
            BuildViewList(inflator, mNetworkOptionsList, mSearchController.NetworkOptions, OptionSelectionObservor.OptionCategory.NetworkOption, mBtnNetworkOptions);
        }

        private void Translate(View v)
        {
        }

        /// <summary>
        /// In each mode the checkbox of the shown mode is disabled and the other enabled, so the
        /// user leaves a mode only by checking the other mode's box.
        /// </summary>
        private void ToggleOption(bool alongRoute)
        {
            if (alongRoute)
            {
                SetOptionsVisibility(mAlongRouteLayout, mLocationLayout, mLocationCheckbox, mAlongRouteCheckbox);

                return;
            }

            SetOptionsVisibility(mLocationLayout, mAlongRouteLayout, mAlongRouteCheckbox, mLocationCheckbox);
        }

        /// <summary>
        /// Sets every arrow to up and every Tag to false.
        /// </summary>
        private void ResetButtonState()
        {
            foreach (ImageButton btn in new ImageButton[] { mBtnFacilities, mBtnNetwork, mBtnNetworkOptions })
            {
                SetButtonState(btn, false);
            }
        }

        /// <summary>
        /// The list buttons and both search buttons are handled here; the traffic button reaches
        /// only the base handler.
        /// </summary>
        public override void OnClick(View v)
        {
            base.OnClick(v);
            if (v == mBtnFacilities || v == mBtnNetwork || v == mBtnNetworkOptions)
            {
                UpdateListForButton((ImageButton)v);
            }

            if (v == mSearchButton || v == mToolbarSearchButton)
            {
                OnSearch();
            }
        }

        bool isFieldValid(EditText txtField)
        {
			// EditText field validation. It turns red if it is empty.
            int paddingR = txtField.PaddingRight;
            int paddingL = txtField.PaddingLeft;
            int paddingT = txtField.PaddingTop;
            int paddingB = txtField.PaddingBottom;

            txtField.SetBackgroundResource((txtField.Text.Length == 0) ? Resource.Drawable.rounded_corner_red : Resource.Drawable.rounded_corner);

            txtField.SetPadding(paddingL, paddingT, paddingR, paddingB);
            if (txtField.Text.Length == 0)
            {
                return false;
            }
            return true;
        }

        void OnSearch()
        {
            ResetOptionColours();
			// ToggleOption(true) hides the location layout, so a Gone location layout means
			// along-route mode.
			bool isAlongRoute = (mLocationLayout.Visibility == ViewStates.Gone);

			// The loader stays shown until a callback hides it; only the empty-address branch
			// hides it here.
			ShowLoader (true);

            if (!isAlongRoute)
            {
                if (mCurrentLocationCheckbox.Checked)
                {
                    // The current-location search sends results straight to the search observer;
                    // the address search passes this fragment, so OnLocationFound or
                    // OnLocationNotFound continue it.
                    mSearchController.SearchByCurrentLocation(mSearchObservor, App.Configuration, null);
                }
                else if (isFieldValid(mLocationSearchBox))
                {
                    mSearchController.SearchByAddress(mLocationSearchBox.Text, this, App.Configuration);
                }
                else
                {
                    ShowLoader(false);
                }
            }
            else
            {
                if (mCurrentLocationAlongRouteCheckbox.Checked)
                {
					// The from box is read only when current location is not used.
					mSearchController.SearchByCurrentAndToAddresses(mToBox.Text, this, mSearchObservor, App.Configuration);
                }
                else
                {
					mSearchController.SearchByFromAndToAddresses(mToBox.Text, mFromBox.Text, this, mSearchObservor, App.Configuration);
                }
            }

            ((BaseMainActivity)base.Activity).CurrentMapInfo = mSearchController.GetNetworkForReview();
        }

        /// <summary>
        /// Called when a search needs a selection in a list: hides the loader and highlights that
        /// list. Any other SearchListType value only hides the loader.
        /// </summary>
        public void OnNoOptionsSelectedError(SearchListType optionType)
        {
            ShowLoader(false);

            switch (optionType)
            {
                case SearchListType.Facility:
                    {
                        ShowInvalidList(mBtnFacilities, mFacilityLabel, mFacilitiesList);
                        break;
                    }
                case SearchListType.Network:
                    {
                        ShowInvalidList(mBtnNetwork, mNetworkLabel, mNetworkList);
                        break;
                    }
                case SearchListType.NetworkOptions:
                    {
                        ShowInvalidList(mBtnNetworkOptions, mNetworkOptionsLabel, mNetworkOptionsList);
                        break;
                    }
            }
        }

        void ShowInvalidList(ImageButton btn, TextView tv, LinearLayout layout)
        {
            // Marks the list as invalid and open (red label, down arrow, Tag true), so the next
            // tap on its button collapses it.
            tv.SetTextColor(Color.Red);
            SetButtonState(btn, true);

			//Button state is for the listButton, which opens and closes the list
            if (layout.Visibility == ViewStates.Visible)
            {
                scrollToBottom(layout);
            }
            else
            {
                // A hidden list is expanded first and scrolled when the expansion ends, so
                // layout.Bottom includes its full height; AnimateListUpdate runs the callback only
                // when the list was Gone.
                AnimateListUpdate(layout, () =>
                {
                    scrollToBottom(layout);
                });
            }
        }

        void scrollToBottom(LinearLayout layout)
        {
            // Post defers the animation until queued layout work has run, so layout.Bottom is
            // current. The scroll starts from 0 and reaches the list's bottom edge in 500 ms.
            mScrollView.Post(() =>
            {
				// scroll to the item when it is close to the bottom
				// the user can still reorder the list after that
                var objectAnimator = ObjectAnimator.OfInt(mScrollView, "scrollY", 0, layout.Bottom);
				objectAnimator.SetDuration(500L);
                objectAnimator.Start();
            });
        }

        void ResetOptionColours()
        {
            // Labels go back to white before each search, clearing red marks left by
            // OnNoOptionsSelectedError.
            var labels = new TextView[] { mFacilityLabel, mNetworkOptionsLabel, mNetworkLabel };
            foreach (var lbl in labels)
            {
                lbl.SetTextColor(Color.White);
            }
        }

        //Handle visibility of view when button is pressed
        void UpdateListForButton(ImageButton btn)
        {
            // Tag holds the open state stored by SetButtonState. Before SetButtonState has run on
            // this button the Tag is null, which converts to false, so the list counts as closed.
            bool isOpen = (bool)btn.Tag; // if the button is pressed

            // All arrows are reset before the tapped button's new state is set, so no other button
            // keeps a down arrow.
            ResetButtonState();

            var layout = (btn == mBtnFacilities) ? mFacilitiesList : ((btn == mBtnNetwork) ? mNetworkList : mNetworkOptionsList);

            // Example: with facilities open, tapping the network button reads false, collapses the
            // facilities list, sets the network arrow down and expands the network list.
            foreach (LinearLayout v in (new LinearLayout[] {mFacilitiesList, mNetworkList, mNetworkOptionsList}).Where(x => x != layout))
            {
				// alternate the button and the list. UI logic for the app
                HideLinearLayoutViewAnimation(v);
            }

            SetButtonState(btn, !isOpen);

            if (!isOpen)
            {
                AnimateListUpdate(layout, null);
            }
            else
            {
                HideLinearLayoutViewAnimation(layout);
            }
        }

        // build list for each category
        void BuildViewList(LayoutInflater inflator, LinearLayout layout, List<Catalogue> items, OptionSelectionObservor.OptionCategory cat, ImageButton btn)
        {
            // A category with no items gets a disabled, half-transparent button.
            btn.Enabled = items.Count > 0;

            if (btn.Enabled)
            {
                btn.Alpha = 1.0f;
            }
            else
            {
                btn.Alpha = 0.5f;
            }

            // Clearing first lets RefreshDropDowns rebuild a list repeatedly without duplicate
            // rows.
            layout.RemoveAllViews();
            foreach (var item in items)
            {
                LinearLayout view = (LinearLayout)inflator.Inflate(Resource.Layout.search_options_list_item, null);
                CheckBox checkBox = view.FindViewById<CheckBox>(Resource.Id.chbItemSelected);
				SetCheckBoxSpacing(checkBox);
				
                checkBox.Text = item.Name;
                // Checked is set before the listener is attached, so loading the saved selection
                // does not report changes back to the controller.
                checkBox.Checked = item.Selected;
                // The checkbox Id carries the catalogue Id, which OptionSelectionObservor uses to
                // find the entry.
                checkBox.Id = item.Id;

                // Each observor keeps the controller current at build time; after
                // mSearchController is replaced, only rows built afterwards use the new one.
                checkBox.SetOnCheckedChangeListener(new OptionSelectionObservor(mSearchController, cat, items, Context));

                // Only options with an icon URL start a download; other rows keep whatever icon
                // the layout shows.
                string url = mSearchController.NetworkUrlForOption(item.Id);
                if (!string.IsNullOrEmpty(url))
                {
                    ImageView icon = view.FindViewById<ImageView>(Resource.Id.optionsIcon);

                    var webClient = new WebClient();
                    webClient.DownloadDataCompleted += (sender, e) =>
                    {
                        // The handler may run off the UI thread, so the bitmap is applied through
                        // RunOnUiThread. An undecodable download gives a null bitmap and a null
                        // Activity means the fragment is detached; either leaves the icon
                        // unchanged.
                        if (e.Error == null)
                        {
				// resize the icon so that it displays properly as a marker
                            Bitmap bm = BitmapFactory.DecodeByteArray(e.Result, 0, e.Result.Length);

                            if (bm != null && Activity != null)
                            {
                                Activity.RunOnUiThread(() =>
                                {
									icon.SetImageBitmap(ImageManager.ReSizeMarker(bm, Resources.DisplayMetrics.Density));
                                });
                            }
                        }
                    };
                    webClient.DownloadDataAsync(new Uri(url));
                }

                layout.AddView(view);
            }
        }


        /// <summary>
        /// Shows a hidden list and animates its height from 0 to its measured height.
        /// </summary>
        void AnimateListUpdate(LinearLayout layout, Action completion)
        {
            // Only a Gone list is expanded; otherwise nothing happens and completion is not
            // called. Measuring with unspecified specs gives the natural height, e.g. three 48 px
            // rows without padding yield 144, the animation's end value.
            if (layout.Visibility.Equals(ViewStates.Gone))
            {
                layout.Visibility = ViewStates.Visible;
                var widthSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                var heightSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                layout.Measure(widthSpec, heightSpec);

                var animator = slideAnimator(0, layout.MeasuredHeight, layout);
                animator.Start();

                if (completion != null)
                {
                    // Attaching after Start still works because the end event fires on a later
                    // frame.
                    animator.AnimationEnd += (sender, e) =>
                    {
                        completion();
                    };
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            mAnalyticsController.OnSearchShown();

            // Clearing waits until resume so the fields exist, then the flag resets.
            if (TextFieldsNeedsClearing)
            {
				ClearTextFields();
				TextFieldsNeedsClearing = false;
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            OnReady();
        }

        // animation for facility list
        private void HideLinearLayoutViewAnimation(LinearLayout layout)
        {
            // Collapse starts from the current on-screen height.
            var initialHeight = layout.Height;

			var animator = slideAnimator(initialHeight, 0, layout);
			animator.Start();
			// Visibility becomes Gone only after the animation ends, which is the state
			// AnimateListUpdate needs for the next expand.
			animator.AnimationEnd += (object sender, EventArgs e) =>
                {
                    layout.Visibility = ViewStates.Gone;
                };
        }

		private ValueAnimator slideAnimator(int start, int end, LinearLayout layout) {
			ValueAnimator animator = ValueAnimator.OfInt (start, end);
			// Each frame writes the animated value into the height and reassigns LayoutParameters,
			// which requests a new layout; the height stays at the end value afterwards.
			animator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) => {
				var value = (int)animator.AnimatedValue;
				var layoutParams = layout.LayoutParameters;
				layoutParams.Height = value;
				layout.LayoutParameters = layoutParams;
			};
			return animator;
		}

        void SetButtonState(ImageButton btn, bool selected)
        {
            if (selected)
            {
                btn.SetImageResource(Resource.Drawable.down_arrow);
            }
            else
            {
                btn.SetImageResource(Resource.Drawable.up_arrow);
            }

            // The Tag stores the same bool as the arrow, down meaning open, and
            // UpdateListForButton reads it as the open state.
            btn.Tag = selected;
        }

        public void OnCurrentLocationCheckboxChanged(CheckBox chb, EditText txtField, bool isChecked)
        {
            // Using current location disables the matching address field and dims it to half
            // opacity; unchecking restores it.
            txtField.Enabled = !isChecked;
            if (txtField.Enabled)
            {
                txtField.Alpha = 1.0f;
            }
            else
            {
                txtField.Alpha = 0.5f;
            }
        }

        //WHICH CHECKBOX WAS PRESSED

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            // Current-location boxes are handled first. For the two mode boxes only a check
            // matters, since unchecking the other box below re-enters this method with isChecked
            // false and does nothing.
            if (buttonView == mCurrentLocationCheckbox)
            {
                OnCurrentLocationCheckboxChanged(mCurrentLocationCheckbox, mLocationSearchBox, isChecked);

                return;
            }

            if (buttonView == mCurrentLocationAlongRouteCheckbox)
            {
                OnCurrentLocationCheckboxChanged(mCurrentLocationAlongRouteCheckbox, mFromBox, isChecked);

                return;
            }

            if (isChecked)
            {
                if (buttonView == mLocationCheckbox)
                {
                    mAlongRouteCheckbox.Checked = false;
                    ToggleOption (false);

                    return;
                }

                // A checked box reaching here is the along-route box, which clears the location
                // box and switches to along-route mode.
                mLocationCheckbox.Checked = false;
                ToggleOption (true);
            }
        }

        void SetOptionsVisibility(View viewToEnable, View viewToDisable, CheckBox enableBox, CheckBox disableBox)
        {
            viewToEnable.Visibility = ViewStates.Visible;
            viewToDisable.Visibility = ViewStates.Gone;

            enableBox.Enabled = true;
            disableBox.Enabled = false;
        }

        public void OnLocationFound(double longitude, double latitude, IAppConfiguration appConfig)
        {
            // Continues an address search: the coordinates resolved from the typed address are
            // searched for stations, with results going to the search observer.
            mSearchController.GetStations(mSearchObservor, longitude, latitude, App.Configuration);
        }

        public void OnLocationNotFound(string message)
        {
            // Ends a failed address lookup by showing the message and hiding the loader started in
            // OnSearch.
            ShowAlert(message);
            ShowLoader(false);
        }
    }

	/// <summary>
	/// Listener attached to each option checkbox; it inherits Java.Lang.Object because Android
	/// calls it through a Java interface.
	/// </summary>
	public class OptionSelectionObservor : Java.Lang.Object, CompoundButton.IOnCheckedChangeListener
	{
		// This class is for managing the selections/deselections of options
		// "Facilities", "Network" and "Network Options"

		private SearchController mController;
		private OptionCategory mCategory;
		private List<Catalogue> mCatalogueList;
		private Context mContext;

		/// <summary>
		/// Chooses which controller setter OnCheckedChanged calls.
		/// </summary>
		public enum OptionCategory
		{
			Facility,
			Network,
			NetworkOption
		}

			public OptionSelectionObservor(SearchController controller, OptionCategory category, List<Catalogue> list, Context context)
			{
				mController = controller;
				mCategory = category;
				mCatalogueList = list;
				mContext = context;
			}

			public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
			{
				int id = buttonView.Id;
				// The checkbox Id was set to the catalogue Id in BuildViewList; if no entry
				// matches, FirstOrDefault yields null and that null is passed to the controller.
				var matchedOption = mCatalogueList.Where(x => x.Id == id).FirstOrDefault();

				switch (mCategory)
				{
					case OptionCategory.Facility:
						{
							mController.SetFacilitySelected (matchedOption, isChecked);
							break;
						}
					case OptionCategory.Network:
						{
							mController.SetNetworkSelected (matchedOption, isChecked);
							break;
						}
					case OptionCategory.NetworkOption:
						{
							mController.SetNetworkOption (matchedOption, isChecked);
							break;
						}
				}
			}
	}
}
