// Stand-in for Android: Android.App (Activity and its lifecycle, Application, AlertDialog, the
// [Activity] attribute) and the stack of running activities.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public static class Application
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        internal const int Destroyed = -1, Created = 1, Started = 2, Resumed = 3;
        internal int State;
        internal bool Finishing;
        internal readonly FrameLayout Content;

        public Activity()
        {
            Content = new FrameLayout(this) { Id = 0x01020002 };
            Content.HostActivity = this;
        }

        public Intent Intent { get; internal set; }
        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }

        // The back key; by default the activity finishes.
        public virtual void OnBackPressed() => Finish();

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        /// <summary>
        /// Records the feature and always returns true, with no check on order; on Android, a
        /// feature requested after content has been set throws instead.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) { Window.Features |= featureId; return true; }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.From(this).Inflate(layoutResID, Content, true);
        }

        public View FindViewById(int id) => Content.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action) => MainLooper.Instance.RunOnUiThread(action);

        public void Finish() => ActivityStack.Finish(this);

        // Lifecycle steps driven by the activity stack; fragments follow in FragmentActivity.
        internal void PerformCreate() { OnCreate(null); State = Created; DispatchFragments(2); }
        internal void PerformStart() { OnStart(); State = Started; DispatchFragments(3); }
        internal void PerformResume() { OnResume(); State = Resumed; DispatchFragments(4); }
        internal void PerformPause() { DispatchFragments(3); OnPause(); State = Started; }
        internal void PerformStop() { DispatchFragments(2); OnStop(); State = Created; }
        internal void PerformDestroy() { DispatchFragments(0); OnDestroy(); State = Destroyed; }
        internal virtual void DispatchFragments(int state) { }
    }

    // A dialog kept in the host's list of open dialogs until dismissed.
    public class AlertDialog : Java.Lang.Object
    {
        internal const int Positive = -1, Negative = -2, Neutral = -3;
        internal static readonly List<AlertDialog> Open = new List<AlertDialog>();
        internal readonly Context Owner;
        internal string Title = "", Message = "";
        internal bool Cancelable = true, IsPermissionRequest;
        internal Action Cancelled;
        internal readonly SortedDictionary<int, (string Text, EventHandler Handler)> Buttons
            = new SortedDictionary<int, (string, EventHandler)>(Comparer<int>.Create((a, b) => b.CompareTo(a)));

        internal AlertDialog(Context context) { Owner = context; }

        public void SetTitle(string title) { Title = title ?? ""; }
        public void SetMessage(string message) { Message = message ?? ""; }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        /// <summary>
        /// Does nothing here; on Android it sets whether a touch outside the dialog cancels it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public void SetButton(string text, EventHandler handler) { Buttons[Positive] = (text, handler); }
        public void Show() { lock (Open) if (!Open.Contains(this)) Open.Add(this); }
        public void Dismiss() { lock (Open) Open.Remove(this); }

        // Host side: a button press runs its handler, then the dialog goes away.
        internal void Press(int which)
        {
            var handler = Buttons[which].Handler;
            Dismiss();
            handler?.Invoke(this, EventArgs.Empty);
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetPositiveButton(string text, EventHandler handler) { dialog.Buttons[Positive] = (text, handler); return this; }
            /// <summary>
            /// Returns the same dialog on every call, whereas Android's builder makes a new dialog
            /// each time Create is called.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }
}

namespace Android.Host
{
    using Android.App;

    // The running activities, top last. Starting and finishing are queued on the looper.
    internal static class ActivityStack
    {
        internal static readonly List<Activity> Stack = new List<Activity>();
        public static Activity Top => Stack.LastOrDefault();

        public static void Start(Intent intent)
        {
            // A view intent is only written to the log here, where Android would hand it to an app
            // that can show the data.
            if (intent.Action == Intent.ActionView)
            {
                AndroidHost.WriteLog("[open] " + intent.Data);
                return;
            }
            if (intent.ComponentType == null) throw new ArgumentException("Intent names no activity");
            MainLooper.Instance.Post(() => Launch(intent), 0);
        }

        internal static void Launch(Intent intent)
        {
            var previous = Top;
            if (previous != null && previous.State == Activity.Resumed) previous.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            Stack.Add(activity);
            // OnCreate always receives a null bundle here, since nothing is ever re-created;
            // Android passes the saved state when it rebuilds an activity.
            activity.PerformCreate();
            if (activity.Finishing) return;
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null && previous.State == Activity.Started) previous.PerformStop();
        }

        public static void Finish(Activity activity)
        {
            if (activity.Finishing) return;
            activity.Finishing = true;
            MainLooper.Instance.Post(() => Remove(activity), 0);
        }

        static void Remove(Activity activity)
        {
            if (!Stack.Contains(activity)) return;
            bool wasTop = Top == activity;
            if (activity.State == Activity.Resumed) activity.PerformPause();
            Stack.Remove(activity);
            var next = Top;
            if (wasTop && next != null)
            {
                if (next.State == Activity.Created) next.PerformStart();
                if (next.State == Activity.Started) next.PerformResume();
            }
            if (activity.State == Activity.Started) activity.PerformStop();
            if (activity.State != Activity.Destroyed) activity.PerformDestroy();
            lock (AlertDialog.Open) AlertDialog.Open.RemoveAll(d => d.Owner == activity);
        }

        // The back key: cancels the top cancelable dialog, else asks the top activity.
        public static void Back()
        {
            var top = Top;
            AlertDialog dialog;
            lock (AlertDialog.Open) dialog = AlertDialog.Open.LastOrDefault(d => d.Owner == top || !(d.Owner is Activity));
            if (dialog != null)
            {
                if (dialog.Cancelable) { dialog.Dismiss(); dialog.Cancelled?.Invoke(); }
                return;
            }
            top?.OnBackPressed();
        }

        public static void Reset()
        {
            Stack.Clear();
            lock (AlertDialog.Open) AlertDialog.Open.Clear();
        }
    }
}
