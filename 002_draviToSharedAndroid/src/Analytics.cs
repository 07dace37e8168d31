/*
 * Creates Google Analytics trackers in two ways. AnalyticsApp lazily creates one tracker per
 * TrackerName and keeps it in a static dictionary, so later requests for that name return the same
 * tracker. AnalyticsManager builds a fresh tracker on every screen event and sends one screen-view
 * hit named after the screen. Both classes use a property id constant with the same value.
 */
using System.Collections.Generic;
using Android.Content;
using Android.App;
using Android.Gms.Analytics;
using Android.Widget;


namespace draviTo.Shared.Android
{
    public class AnalyticsApp
    {
        public enum TrackerName
        {
            AppTracker,      // Tracker used only in this app.
            GlobalTracker,   // Tracker used by all the apps from a company. eg: roll-up tracking.
            EcommerceTracker // Tracker used by all ecommerce transactions from a company.
        }

        private const string PROPERTY_ID = "UA-XXXXXXXX-X";
        public const int GENERAL_TRACKER = 0;

        /// <summary>
        /// Static cache shared by every caller in the process. Each enum value maps to at most one
        /// tracker, added on its first request.
        /// </summary>
        private static Dictionary<TrackerName, Tracker> trackers
            = new Dictionary<TrackerName, Tracker>();
        public static Tracker GetTracker(TrackerName trackerId)
        {
            if (!trackers.ContainsKey(trackerId))
            {
                GoogleAnalytics analytics = GoogleAnalytics.GetInstance(global::Android.App.Application.Context);
                // Every name gets a tracker for the same property id, so the names differ only as
                // separate cache entries.
                Tracker tracker = analytics.NewTracker(PROPERTY_ID);
                trackers.Add(trackerId, tracker);
            }
            return trackers[trackerId];
        }
    }


    public class AnalyticsManager : IAnalyticsObservor
    {
        private const string PROPERTY_ID = "UA-XXXXXXXX-X";
        private Context mContext;

        public AnalyticsManager(Context context)
        {
            mContext = context;
        }

        /// <summary>
        /// A new tracker is made on each call rather than reused. The screen name is set before the
        /// hit is built so that the hit carries it.
        /// </summary>
        public void OnScreenShow(string screenName)
        {
            GoogleAnalytics analytics = GoogleAnalytics.GetInstance(mContext);
            Tracker tracker = analytics.NewTracker(PROPERTY_ID);

            tracker.SetScreenName(screenName);
            tracker.Send(new global::Android.Gms.Analytics.HitBuilders.ScreenViewBuilder().Build());
        }
    }
}
