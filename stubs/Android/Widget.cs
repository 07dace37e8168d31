// Stand-in for Android: Android.Widget (text, buttons, check boxes, images, layouts, lists with
// adapters) and Android.Webkit (WebView keeps the URL it was asked to load).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        internal Color? TextColor;
        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => text;
            set { text = value ?? ""; TextChanged?.Invoke(this, new TextChangedEventArgs(text)); }
        }
        public float TextSize { get; set; } = 14f;
        public void SetTextColor(Color color) { TextColor = color; }
        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public class Button : TextView { public Button(Context context) : base(context) { Clickable = true; } }

    public class EditText : TextView { public EditText(Context context) : base(context) { Clickable = true; } }

    public class CompoundButton : Button
    {
        bool isChecked, broadcasting;
        IOnCheckedChangeListener listener;
        public CompoundButton(Context context) : base(context) { }

        // A change tells the listener (not again while it is being told, as on Android).
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (broadcasting || listener == null) return;
                broadcasting = true;
                try { listener.OnCheckedChanged(this, value); } finally { broadcasting = false; }
            }
        }

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) { this.listener = listener; }

        /// <summary>
        /// Always reports the click as handled; Android's CompoundButton returns whether a click
        /// listener handled it.
        /// </summary>
        internal override bool PerformClick() { Checked = !Checked; base.PerformClick(); return true; }

        public interface IOnCheckedChangeListener { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class ImageView : View
    {
        // What the view shows: a drawable id (int), a Drawable, a Bitmap or a text.
        internal object Image;
        public ImageView(Context context) : base(context) { }
        public void SetImageResource(int resId) { Image = resId; }
        public void SetImageDrawable(Drawable drawable) { Image = drawable; }
        public void SetImageBitmap(Bitmap bm) { Image = bm; }
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { Clickable = true; } }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        internal override int NaturalHeight() => Children.Select(c => c.Height).DefaultIfEmpty(0).Max();
    }

    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }

    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        internal override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
            => p as LayoutParams ?? new LayoutParams(p?.Width ?? -2, p?.Height ?? -2);

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public float Weight { get; set; }
        }
    }

    public interface IListAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    internal interface IObservableAdapter { void Observe(Action changed); }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }
    }

    // Shows one row per adapter item; rows are (re)built in a layout pass queued on the looper.
    public class ListView : AdapterView
    {
        IListAdapter adapter;
        bool layoutPending;
        public ListView(Context context) : base(context) { }

        public IOnItemClickListener OnItemClickListener { get; set; }

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                (value as IObservableAdapter)?.Observe(() => { if (adapter == value) RequestRows(); });
                RequestRows();
            }
        }

        void RequestRows()
        {
            if (layoutPending) return;
            layoutPending = true;
            MainLooper.Instance.Post(() => { layoutPending = false; BuildRows(); }, 0);
        }

        void BuildRows()
        {
            var old = Children.ToList();
            RemoveAllViews();
            for (int i = 0; adapter != null && i < adapter.Count; i++)
            {
                // Every item gets a row, and the old row at the same index is offered for reuse;
                // Android's ListView builds only rows on screen and recycles those that scroll
                // off.
                var row = adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (row.ParentGroup != null) row.ParentGroup.RemoveView(row);
                AddView(row);
            }
        }

        // Host side: a tap on a row.
        internal bool PerformItemClick(View row)
        {
            int position = Children.IndexOf(row);
            if (position < 0 || OnItemClickListener == null) return false;
            // The position doubles as the item id; Android passes the adapter's item id.
            OnItemClickListener.OnItemClick(this, row, position, position);
            return true;
        }
    }

    public class ArrayAdapter<T> : Java.Lang.Object, IListAdapter, IObservableAdapter
    {
        readonly IList<T> items;
        readonly int resource;
        Action observers;

        public ArrayAdapter(Context context, int resource, IList<T> objects)
        {
            Context = context;
            this.resource = resource;
            items = objects;
        }

        public Context Context { get; }
        public virtual int Count => items.Count;

        public virtual View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            // A layout that is not a TextView comes back unchanged, where Android's ArrayAdapter
            // throws IllegalStateException.
            if (view is TextView text) text.Text = items[position]?.ToString();
            return view;
        }

        public void NotifyDataSetChanged() => observers?.Invoke();

        void IObservableAdapter.Observe(Action changed) { observers += changed; }
    }
}

namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public class WebView : View
    {
        internal WebViewClient Client;
        internal string Url;
        public WebView(Context context) : base(context) { }
        public void SetWebViewClient(WebViewClient client) { Client = client; }
        /// <summary>
        /// The URL is only stored: nothing loads and the client is never asked.
        /// </summary>
        public void LoadUrl(string url) { Url = url; }
    }
}
