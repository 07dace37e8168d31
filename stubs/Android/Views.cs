// Stand-in for Android: Android.Views (View, ViewGroup, Window, LayoutInflater reading the app's
// Resources/layout/*.axml), Android.Views.Animations and Android.Animation (animators whose frames
// are queued on the main looper).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum WindowFeatures { NoTitle = 1 }
    [Flags] public enum WindowManagerFlags { Fullscreen = 1024 }
    public enum MeasureSpecMode { Unspecified = 0 }

    public class Window : Java.Lang.Object
    {
        internal WindowManagerFlags Flags;
        internal WindowFeatures Features;
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
    }

    public class View : Java.Lang.Object
    {
        internal const int NaturalSize = 48;
        internal readonly Context Context;
        internal ViewGroup ParentGroup;
        internal Android.App.Activity HostActivity;
        internal IOnClickListener ClickListener;
        internal Color? Background;
        internal int BackgroundResource;
        int measuredHeight;

        public View(Context context) { Context = context; }

        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        public bool Clickable { get; set; }
        public int ScrollY { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup Parent => ParentGroup;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        /// <summary>
        /// Sizes here come from layout params or the fixed 48 (children's heights for groups), with
        /// no layout pass, so match_parent and wrap_content widths give 48; Android returns the
        /// laid-out size, which is 0 until layout.
        /// </summary>
        public int Height => Visibility == ViewStates.Gone ? 0 : LayoutParameters != null && LayoutParameters.Height >= 0 ? LayoutParameters.Height : NaturalHeight();
        public int Width => LayoutParameters != null && LayoutParameters.Width >= 0 ? LayoutParameters.Width : NaturalSize;
        /// <summary>
        /// Equal to Height here, as if every view sat at top 0; on Android it is top plus height,
        /// relative to the parent.
        /// </summary>
        public int Bottom => Height;
        public int MeasuredHeight => measuredHeight;
        internal virtual int NaturalHeight() => NaturalSize;

        EventHandler click;
        public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }

        public void SetOnClickListener(IOnClickListener l) { ClickListener = l; if (l != null) Clickable = true; }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetBackgroundColor(Color color) { Background = color; BackgroundResource = 0; }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; Background = null; }
        /// <summary>
        /// Does nothing here; on Android it schedules a new layout pass.
        /// </summary>
        public void RequestLayout() { }
        /// <summary>
        /// Both specs are ignored and no measured width is set; Android's measure honours the
        /// specs.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { measuredHeight = NaturalHeight(); }
        /// <summary>
        /// Nothing plays and Alpha is untouched, unlike Android; the AlphaAnimation constructor
        /// also ignores both values.
        /// </summary>
        public void StartAnimation(Android.Views.Animations.Animation animation) { }
        public bool Post(Action action) { MainLooper.Instance.Post(action, 0); return true; }

        public View FindViewById(int id) => Find(id);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        // Click listener and Click handlers, as a tap does.
        internal virtual bool PerformClick()
        {
            bool handled = ClickListener != null || click != null;
            ClickListener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return handled;
        }

        // True when the view hangs in a live activity's content tree.
        internal bool IsAttached
        {
            get
            {
                View v = this;
                while (v.ParentGroup != null) v = v.ParentGroup;
                return v.HostActivity != null && v.HostActivity.State != Android.App.Activity.Destroyed;
            }
        }

        public interface IOnClickListener { void OnClick(View v); }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => size | (int)mode;
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();
        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => Children.Count;
        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public void AddView(View child)
        {
            if (child.ParentGroup != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = GenerateLayoutParams(child.LayoutParameters);
            child.ParentGroup = this;
            Children.Add(child);
        }

        public void RemoveView(View view)
        {
            if (view != null && Children.Remove(view)) view.ParentGroup = null;
        }

        public void RemoveAllViews() { foreach (var c in Children.ToList()) RemoveView(c); }

        internal virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p ?? new LayoutParams(-2, -2);

        internal override View Find(int id) => Id == id ? this : Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        internal override int NaturalHeight() => Children.Sum(c => c.Height);

        // The children a user sees (ViewPager shows its current page only).
        internal virtual IEnumerable<View> ShownChildren() => Children.Where(c => c.Visibility == ViewStates.Visible);

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> ViewTypes = new Dictionary<string, Type>
        {
            ["View"] = typeof(View), ["LinearLayout"] = typeof(LinearLayout), ["RelativeLayout"] = typeof(RelativeLayout),
            ["FrameLayout"] = typeof(FrameLayout), ["TextView"] = typeof(TextView), ["Button"] = typeof(Button),
            ["ImageView"] = typeof(ImageView), ["ImageButton"] = typeof(ImageButton), ["EditText"] = typeof(EditText),
            ["ListView"] = typeof(ListView), ["ScrollView"] = typeof(ScrollView), ["CheckBox"] = typeof(CheckBox),
            ["WebView"] = typeof(Android.Webkit.WebView),
            ["android.support.v4.view.ViewPager"] = typeof(Android.Support.V4.View.ViewPager),
            ["com.airbnb.lottie.LottieAnimationView"] = typeof(Com.Airbnb.Lottie.LottieAnimationView),
        };

        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // A missing layout id throws a plain Exception here, where Android throws
            // Resources.NotFoundException.
            var name = ResourceNames.Layout(resource) ?? throw new Exception("Resources$NotFoundException: Resource ID #0x" + resource.ToString("x"));
            var file = ResourceNames.LayoutFile(name) ?? throw new FileNotFoundException("Layout file not found: Resources/layout/" + name + ".axml");
            var view = Build(XDocument.Load(file).Root, root);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        static string Attr(XElement e, string name) => (string)e.Attribute(XName.Get(name, AndroidNs));

        // Element names to view classes (others: FrameLayout with children, else View), then the
        // attributes id, text, visibility, layout sizes and weight, src and checked.
        View Build(XElement e, ViewGroup parent)
        {
            // Unknown tags become FrameLayout or View here instead of failing with
            // InflateException as on Android, and attributes not listed above, such as padding,
            // background or text size, are ignored.
            if (!ViewTypes.TryGetValue(e.Name.LocalName, out var type)) type = e.HasElements ? typeof(FrameLayout) : typeof(View);
            var view = (View)Activator.CreateInstance(type, context);
            if (Attr(e, "id") is string id) view.Id = ResourceNames.IdValue(id.Split('/').Last(), true).Value;
            var lp = new ViewGroup.LayoutParams(Size(Attr(e, "layout_width")), Size(Attr(e, "layout_height")));
            if (parent != null) lp = parent.GenerateLayoutParams(lp);
            if (lp is LinearLayout.LayoutParams llp && float.TryParse(Attr(e, "layout_weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out var w)) llp.Weight = w;
            view.LayoutParameters = lp;
            var visibility = Attr(e, "visibility");
            view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (view is TextView text && Attr(e, "text") is string t) text.Text = t;
            if (view is CompoundButton box && Attr(e, "checked") == "true") box.Checked = true;
            if (view is ImageView image && Attr(e, "src") is string src && ResourceNames.DrawableValue(src.Split('/').Last()) is int srcId)
                image.SetImageResource(srcId);
            if (view is ViewGroup group)
                foreach (var child in e.Elements()) group.AddView(Build(child, group));
            return view;
        }

        /// <summary>
        /// Sizes like "48dp" keep only their leading digits, with none of Android's density
        /// scaling; wrap_content and unreadable values give -2.
        /// </summary>
        static int Size(string value) => value == "match_parent" || value == "fill_parent" ? -1
            : int.TryParse(new string((value ?? "").TakeWhile(char.IsDigit).ToArray()), out var n) ? n : -2;
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public Java.Lang.Object Interpolator { get; set; }
        public long Duration { get; set; }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { }
    }

    public class AccelerateInterpolator : Java.Lang.Object { }
}

namespace Android.Animation
{
    // Runs from the first to the last value over the duration in real time; every frame
    // and AnimationEnd is a message on the main looper.
    public class ValueAnimator : Java.Lang.Object
    {
        const int FrameMillis = 40;
        double[] values;
        bool ints;
        long duration = 300;

        internal ValueAnimator() { }

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator().Init<ValueAnimator>(values.Select(v => (double)v), true);

        internal T Init<T>(IEnumerable<double> v, bool isInt) where T : ValueAnimator { values = v.ToArray(); ints = isInt; return (T)this; }

        public Java.Lang.Object AnimatedValue { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;
        public event EventHandler AnimationEnd;

        public ValueAnimator SetDuration(long duration) { this.duration = duration; return this; }

        public void Start()
        {
            var looper = MainLooper.Instance;
            long start = looper.Now;
            looper.BeginOperation();
            void Frame()
            {
                // Progress is linear in time and frames come every 40 ms; Android's ValueAnimator
                // eases in and out by default and steps on display frames.
                double fraction = duration <= 0 ? 1 : Math.Min(1, (looper.Now - start) / (double)duration);
                SetFraction(fraction);
                if (fraction < 1) { looper.Post(Frame, FrameMillis); return; }
                try { AnimationEnd?.Invoke(this, EventArgs.Empty); }
                finally { looper.EndOperation(); }
            }
            looper.Post(Frame, 0);
        }

        void SetFraction(double fraction)
        {
            double value = values.Length == 0 ? 0 : values[0];
            if (values.Length > 1)
            {
                double pos = fraction * (values.Length - 1);
                int i = Math.Min((int)pos, values.Length - 2);
                value = values[i] + (values[i + 1] - values[i]) * (pos - i);
            }
            object boxed = ints ? (object)(int)Math.Round(value) : (float)value;
            AnimatedValue = new Java.Lang.Object(boxed);
            SetTargetValue(boxed);
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        internal virtual void SetTargetValue(object value) { }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }

    // Sets the named property on its target each frame: through a method exported as
    // "set<Name>", else a property or Set<Name> method of that name.
    public class ObjectAnimator : ValueAnimator
    {
        Action<object> setter;

        internal ObjectAnimator() { }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
            => new ObjectAnimator { setter = Setter(target, propertyName) }.Init<ObjectAnimator>(values.Select(v => (double)v), false);

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
            => new ObjectAnimator { setter = Setter(target, propertyName) }.Init<ObjectAnimator>(values.Select(v => (double)v), true);

        internal override void SetTargetValue(object value) => setter?.Invoke(value);

        static Action<object> Setter(object target, string name)
        {
            var upper = char.ToUpperInvariant(name[0]) + name.Substring(1);
            var type = target.GetType();
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var method = type.GetMethods(flags).FirstOrDefault(m => m.GetParameters().Length == 1 &&
                             string.Equals(m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name, "set" + upper, StringComparison.OrdinalIgnoreCase))
                         ?? type.GetMethods(flags).FirstOrDefault(m => m.GetParameters().Length == 1 && m.Name == "Set" + upper);
            if (method != null)
            {
                var pt = method.GetParameters()[0].ParameterType;
                // Values are converted to the setter's parameter type, so any one-argument setter
                // runs; Android wants a setter for the animated type.
                return v => method.Invoke(target, new[] { Convert.ChangeType(v, pt, CultureInfo.InvariantCulture) });
            }
            var prop = type.GetProperty(upper, flags | BindingFlags.IgnoreCase);
            if (prop?.CanWrite == true)
                return v => prop.SetValue(target, Convert.ChangeType(v, prop.PropertyType, CultureInfo.InvariantCulture));
            AndroidHost.WriteLog("[log] ObjectAnimator: no property " + name + " on " + type.Name);
            return null;
        }
    }
}
