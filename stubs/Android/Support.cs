// Stand-in for Android: the Android support library v4 (Android.Support.V4.App fragments and
// fragment managers, ActivityCompat permissions; Android.Support.V4.Content; Android.Support.V4.View
// ViewPager and PagerAdapter).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class FragmentActivity : Activity
    {
        FragmentManager fragments;
        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);
        internal override void DispatchFragments(int state) => fragments?.MoveAll(state);
    }

    // Fragment states: 0 none, 1 created, 2 view created, 3 started, 4 resumed.
    public class Fragment : Java.Lang.Object
    {
        internal int State, FragmentId;
        internal FragmentManager Manager;
        internal View CreatedView;
        FragmentManager children;

        public FragmentActivity Activity => Manager?.Activity;
        public Context Context => Activity;
        public Resources Resources => (Activity ?? throw new InvalidOperationException("Fragment " + GetType().Name + " not attached to Activity")).Resources;
        public FragmentManager ChildFragmentManager
            => children ??= new FragmentManager(Activity ?? throw new InvalidOperationException("Fragment has not been attached yet."), this);

        public bool IsVisible => Manager != null && CreatedView != null && CreatedView.IsAttached && CreatedView.Visibility == ViewStates.Visible;

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnDestroy() { }

        /// <summary>
        /// Going up, this stub calls only OnCreate (always with null saved state), OnCreateView,
        /// OnStart and OnResume; Android also calls onAttach and onActivityCreated on the way.
        /// </summary>
        internal void MoveToState(int target)
        {
            while (State < target)
            {
                switch (State)
                {
                    case 0: OnCreate(null); State = 1; break;
                    case 1:
                        var container = Manager.FindContainer(FragmentId) ?? throw new InvalidOperationException("No view found for id 0x" + FragmentId.ToString("x") + " for fragment " + GetType().Name);
                        CreatedView = OnCreateView(LayoutInflater.From(Activity), container, null);
                        if (CreatedView != null) container.AddView(CreatedView);
                        State = 2; children?.MoveAll(2); break;
                    case 2: OnStart(); State = 3; children?.MoveAll(3); break;
                    case 3: OnResume(); State = 4; children?.MoveAll(4); break;
                }
            }
            // Going down, the fragment hears only OnDestroy here; on Android it first gets
            // onPause, onStop and onDestroyView, and onDetach after onDestroy.
            while (State > target)
            {
                switch (State)
                {
                    case 4: children?.MoveAll(3); State = 3; break;
                    case 3: children?.MoveAll(2); State = 2; break;
                    case 2:
                        children?.MoveAll(1);
                        CreatedView?.ParentGroup?.RemoveView(CreatedView);
                        CreatedView = null; State = 1; break;
                    case 1: children?.MoveAll(0); children = null; OnDestroy(); State = 0; break;
                }
            }
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity Activity;
        internal readonly Fragment Parent;
        internal readonly List<Fragment> Added = new List<Fragment>();
        int hostState;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            Activity = activity;
            Parent = parent;
            hostState = parent?.State ?? (activity.State >= Android.App.Activity.Created ? activity.State + 1 : 0);
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.FragmentId == id);

        internal void MoveAll(int state)
        {
            hostState = state;
            foreach (var f in Added.ToList()) f.MoveToState(state);
        }

        internal ViewGroup FindContainer(int id) => (Parent != null ? Parent.CreatedView?.FindViewById(id) : Activity.FindViewById(id)) as ViewGroup;

        internal void Add(Fragment f, int containerId)
        {
            if (Added.Contains(f)) throw new InvalidOperationException("Fragment already added: " + f.GetType().Name);
            f.Manager = this;
            f.FragmentId = containerId;
            Added.Add(f);
            f.MoveToState(hostState);
        }

        internal void Remove(Fragment f)
        {
            if (!Added.Contains(f)) return;
            f.MoveToState(0);
            Added.Remove(f);
            f.Manager = null;
        }
    }

    // Collects operations; Commit queues them on the main looper.
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            if (fragment == null) throw new ArgumentNullException(nameof(fragment));
            ops.Add(() => manager.Add(fragment, containerViewId));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            if (fragment == null) throw new ArgumentNullException(nameof(fragment));
            ops.Add(() =>
            {
                foreach (var old in manager.Added.Where(f => f.FragmentId == containerViewId && f != fragment).ToList()) manager.Remove(old);
                if (!manager.Added.Contains(fragment)) manager.Add(fragment, containerViewId);
            });
            return this;
        }

        /// <summary>
        /// Here the same transaction can be committed again, which replays its operations; Android
        /// throws IllegalStateException on a second commit.
        /// </summary>
        public int Commit()
        {
            var work = ops.ToList();
            MainLooper.Instance.Post(() => { foreach (var op in work) op(); }, 0);
            return -1;
        }
    }

    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
            => Permissions.Request(activity, permissions, requestCode);
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>
    /// The context argument is ignored, and this stub never returns the -2 that Android gives when
    /// an app op denies the permission.
    /// </summary>
    public static class PermissionChecker
    {
        // 0 granted, -1 denied.
        public static int CheckSelfPermission(Context context, string permission) => Permissions.IsGranted(permission) ? 0 : -1;
    }
}

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object obj);
        public virtual Java.Lang.Object InstantiateItem(View container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(View container, int position, Java.Lang.Object obj) => throw new NotSupportedException("Required method destroyItem was not overridden");
    }

    // Keeps the current page and its neighbours instantiated, as ViewPager does.
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();
        public ViewPager(Context context) : base(context) { }

        public event EventHandler PageSelected;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                foreach (var item in items.ToList()) adapter.DestroyItem(this, item.Key, item.Value);
                items.Clear();
                adapter = value;
                current = 0;
                Populate();
            }
        }

        public int CurrentItem
        {
            get => current;
            set
            {
                // The page changes at once here; after the first layout, Android's ViewPager
                // smooth-scrolls to a page set through CurrentItem.
                int item = adapter == null ? 0 : Math.Max(0, Math.Min(value, adapter.Count - 1));
                if (item == current) return;
                current = item;
                Populate();
                PageSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        void Populate()
        {
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++)
            {
                bool keep = Math.Abs(i - current) <= 1;
                if (keep && !items.ContainsKey(i)) items[i] = adapter.InstantiateItem(this, i);
                else if (!keep && items.TryGetValue(i, out var old)) { adapter.DestroyItem(this, i, old); items.Remove(i); }
            }
        }

        internal override IEnumerable<View> ShownChildren()
            => items.TryGetValue(current, out var page) ? Children.Where(c => c.Visibility == ViewStates.Visible && adapter.IsViewFromObject(c, page)) : Enumerable.Empty<View>();
    }
}
