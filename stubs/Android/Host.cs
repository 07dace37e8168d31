// Stand-in for Android: the host side that the device program drives: boot, the main looper,
// input events (taps, typing, back, swipes, location fixes, map taps, dialog buttons) and a text
// print of the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    // Everything the app does runs on one main looper thread. The input methods run there, then
    // wait until the app is idle; they return false when the target is missing, disabled or a
    // dialog is in the way. Exceptions the app throws are logged as "[error] ..." and kept in Errors.
    public static class AndroidHost
    {
        static readonly List<string> errors = new List<string>();

        // Settings, read at Boot.
        public static string DataDir { get; set; } = Path.Combine(AppContext.BaseDirectory, "data");
        public static string Locale { get; set; } = "en-GB";
        public static Action<string> LogHandler { get; set; } = Console.WriteLine;
        public static double IdleTimeoutSeconds { get; set; } = 30;

        public static Assembly AppAssembly { get; private set; }
        public static string AppLabel { get; private set; } = "app";
        public static bool IsRunning => MainLooper.Running != null;
        public static IReadOnlyList<string> Errors { get { lock (errors) return errors.ToList(); } }

        internal static void WriteLog(string line)
        {
            LogHandler?.Invoke(line);
        }

        internal static void ReportError(Exception e)
        {
            lock (errors) errors.Add(e.ToString());
            WriteLog("[error] " + e);
        }

        internal static IEnumerable<string> SearchDirectories()
            => new[] { AppContext.BaseDirectory, AppAssembly != null ? Path.GetDirectoryName(AppAssembly.Location) : null, Environment.CurrentDirectory }
               .Where(d => !string.IsNullOrEmpty(d)).Distinct();

        // Sets the .NET culture from Locale, starts the main looper, runs the app's
        // Resource.UpdateIdValues() and launches the [Activity(MainLauncher = true)] activity.
        public static void Boot(Assembly app)
        {
            if (IsRunning) Shutdown();
            AppAssembly = app;
            ResourceNames.Reset(app);
            lock (errors) errors.Clear();
            CultureInfo culture;
            try { culture = new CultureInfo(Locale); } catch (CultureNotFoundException) { culture = new CultureInfo("en-GB"); }
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
            Java.Util.Locale.Default = Java.Util.Locale.FromTag(Locale);
            SharedPreferences.Reset();
            Android.Content.PM.AppManifest.Reset();
            Locations.Reset();
            ActivityStack.Reset();
            var launcher = ActivityTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                           ?? throw new InvalidOperationException("No activity with [Activity(MainLauncher = true)] in " + app.GetName().Name);
            AppLabel = launcher.GetCustomAttribute<ActivityAttribute>().Label ?? launcher.Name;
            MainLooper.Start(culture).Invoke(() =>
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
                Application.Context = new Context();
                ActivityStack.Launch(new Intent(Application.Context, launcher));
            });
            WaitIdle();
        }

        // Stops the looper and forgets the activities, like killing the app's process.
        public static void Shutdown()
        {
            MainLooper.Running?.Stop();
            ActivityStack.Reset();
        }

        // Runs on the main looper and waits; exceptions are rethrown to the caller.
        public static T Run<T>(Func<T> func) => MainLooper.Instance.Invoke(func);
        public static void Run(Action action) => MainLooper.Instance.Invoke(action);

        // Idle: nothing due on the looper and no download, animation or HTTP request in flight
        // (posts delayed into the future don't count). False on timeout.
        public static bool WaitIdle(double timeoutSeconds = -1)
            => MainLooper.Instance.WaitIdle((int)((timeoutSeconds < 0 ? IdleTimeoutSeconds : timeoutSeconds) * 1000));

        // Lets real time pass (delayed posts fire when due), then waits for idle.
        public static void Wait(double seconds)
        {
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, seconds)));
            WaitIdle();
        }

        public static Activity TopActivity => IsRunning ? Run(() => ActivityStack.Top) : null;

        // Starts an activity by class name (simple or full), as an explicit Intent does. False when
        // no activity has that name.
        public static bool StartActivity(string className)
        {
            var type = ActivityTypes().FirstOrDefault(t => Same(t.FullName, className)) ?? ActivityTypes().FirstOrDefault(t => Same(t.Name, className));
            return type != null && Act(() => { ActivityStack.Start(new Intent(Application.Context, type)); return true; });
        }

        // The back key: cancels the top dialog if it is cancelable, else OnBackPressed.
        public static void Back() => Act(() => { ActivityStack.Back(); return true; });

        // A fix typed at the device, for LocationManager listeners and fused-provider callbacks.
        public static void DeliverLocation(double latitude, double longitude) => Act(() => { Locations.Deliver(latitude, longitude); return true; });

        // Presses the button with this text (any case) on the top-most dialog that has it.
        public static bool PressDialogButton(string text) => Act(() =>
        {
            var dialog = OpenDialogs().LastOrDefault(d => d.Buttons.Values.Any(b => Same(b.Text, text)));
            dialog?.Press(dialog.Buttons.First(b => Same(b.Value.Text, text)).Key);
            return dialog != null;
        });

        // First shown view of the top activity with this id name, else with this text (preferring
        // one a tap reaches), else with this id name in any case.
        public static View FindView(string idNameOrText) => Run(() => Find(idNameOrText));

        // A tap: clicks the view or its nearest clickable ancestor, or the ListView row it is in.
        public static bool Tap(string idNameOrText) => Act(() => Find(idNameOrText) is View v && TapView(v));

        // Replaces an EditText's text (TextChanged fires).
        public static bool Type(string idNameOrText, string text) => Act(() =>
        {
            if (!(Find(idNameOrText) is EditText edit) || !edit.Enabled || Blocked()) return false;
            edit.Text = text;
            return true;
        });

        // Swipes the first shown ViewPager to the page (PageSelected fires on a change).
        public static bool Swipe(int page) => Act(() =>
        {
            var pager = Shown().OfType<Android.Support.V4.View.ViewPager>().FirstOrDefault();
            if (pager == null || !pager.Enabled || Blocked()) return false;
            pager.CurrentItem = page;
            return true;
        });

        // Map taps on the shown map. Marker numbers count from 1 in the order markers were added,
        // as in the screen print. A marker tap opens its info window (asking the adapter).
        public static bool TapMarker(int number) => Act(() =>
        {
            var map = ShownMap();
            if (map == null || number < 1 || number > map.Markers.Count || Blocked()) return false;
            map.TapMarker(map.Markers[number - 1]);
            return true;
        });
        public static bool TapInfoWindow() => Act(() => ShownMap() is GoogleMap m && !Blocked() && m.TapInfoWindow());
        public static bool TapMap() => Act(() =>
        {
            var map = ShownMap();
            if (map == null || Blocked()) return false;
            map.TapMap(null);
            return true;
        });

        // The screen as text: the top activity's class name, then its shown views one a line,
        // indented by depth: Type #idname [x]/[ ] "text" disabled color=.. bg=.. img=.. url=..;
        // under a Map: camera, markers ("marker <n> lat,lng tag=.. icon=.."), routes; last the
        // open dialogs: Dialog "title" "message" [Button]...
        public static string Screen() => Run(() =>
        {
            var sb = new StringBuilder();
            var top = ActivityStack.Top;
            if (top == null) return "(no activity)\n";
            sb.Append(top.GetType().Name).Append('\n');
            foreach (var child in top.Content.ShownChildren()) Print(child, 1, sb);
            foreach (var d in OpenDialogs())
            {
                sb.Append("Dialog");
                if (d.Title.Length > 0) sb.Append(" \"").Append(d.Title).Append('"');
                if (d.Message.Length > 0) sb.Append(" \"").Append(d.Message).Append('"');
                foreach (var b in d.Buttons.Values) sb.Append(" [").Append(b.Text).Append(']');
                sb.Append('\n');
            }
            return sb.ToString();
        });

        // ---- helpers, run on the looper ----

        static bool Act(Func<bool> action)
        {
            bool result = Run(() => { try { return action(); } catch (Exception e) { ReportError(e); return false; } });
            WaitIdle();
            return result;
        }

        static bool Same(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        static IEnumerable<Type> ActivityTypes()
            => new[] { AppAssembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()).Where(a => a != null && !a.IsDynamic).Distinct()
               .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
               .Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract);

        static List<AlertDialog> OpenDialogs()
        {
            var top = ActivityStack.Top;
            lock (AlertDialog.Open) return AlertDialog.Open.Where(d => d.Owner == top || !(d.Owner is Activity)).ToList();
        }

        static bool Blocked()
        {
            if (OpenDialogs().Count == 0) return false;
            WriteLog("[log] input blocked: a dialog is open");
            return true;
        }

        static IEnumerable<View> Shown()
        {
            if (!(ActivityStack.Top is Activity a)) yield break;
            var stack = new Stack<View>(a.Content.ShownChildren().Reverse());
            while (stack.Count > 0)
            {
                var v = stack.Pop();
                yield return v;
                if (v is ViewGroup g) foreach (var c in g.ShownChildren().Reverse()) stack.Push(c);
            }
        }

        static View Find(string query)
        {
            var shown = Shown().ToList();
            return shown.FirstOrDefault(v => ResourceNames.IdName(v.Id) == query)
                   ?? shown.FirstOrDefault(v => v is TextView t && Same(t.Text, query) && TapTarget(v) != null)
                   ?? shown.FirstOrDefault(v => v is TextView t && Same(t.Text, query))
                   ?? shown.FirstOrDefault(v => Same(ResourceNames.IdName(v.Id), query));
        }

        // What a tap reaches: the view or its nearest clickable ancestor, or its ListView row.
        static View TapTarget(View view)
        {
            for (var x = view; x != null; x = x.ParentGroup)
                if (x.Clickable || x is CompoundButton || x.ParentGroup is ListView) return x;
            return null;
        }

        static bool TapView(View view)
        {
            if (Blocked()) return false;
            var target = TapTarget(view);
            if (target == null || !target.Enabled) return false;
            if (!(target.Clickable || target is CompoundButton) && target.ParentGroup is ListView list)
                return list.Enabled && list.PerformItemClick(target);
            target.PerformClick();
            return true;
        }

        static GoogleMap ShownMap() => Shown().OfType<MapSurface>().FirstOrDefault()?.Map;

        static string ImageName(object image) => image switch
        {
            null => null,
            int id => ResourceNames.Drawable(id) ?? "#" + id,
            Android.Graphics.Drawables.AnimationDrawable a => "animation (" + a.Frames + " frames" + (a.Running ? ", running" : "") + ")",
            Android.Graphics.Drawables.Drawable d => ResourceNames.Drawable(d.ResourceId) ?? "drawable",
            _ => image.ToString(),
        };

        static string Num(double v) => v.ToString("0.00000", CultureInfo.InvariantCulture);

        static void Print(View v, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(v is MapSurface ? "Map" : v.GetType().Name);
            if (ResourceNames.IdName(v.Id) is string id) sb.Append(" #").Append(id);
            if (v is CompoundButton box) sb.Append(box.Checked ? " [x]" : " [ ]");
            if (v is TextView t && (t.Text.Length > 0 || v is EditText)) sb.Append(" \"").Append(t.Text.Replace("\n", "\\n")).Append('"');
            if (!v.Enabled) sb.Append(" disabled");
            if ((v as TextView)?.TextColor is Android.Graphics.Color color) sb.Append(" color=").Append(color);
            var background = v.Background?.ToString() ?? (v.BackgroundResource != 0 ? ResourceNames.Drawable(v.BackgroundResource) : null);
            if (background != null) sb.Append(" bg=").Append(background);
            if (ImageName((v as ImageView)?.Image) is string image) sb.Append(" img=").Append(image);
            if (v.ScrollY != 0) sb.Append(" scrollY=").Append(v.ScrollY);
            if (v is Android.Webkit.WebView web && web.Url != null) sb.Append(" url=").Append(web.Url);
            sb.Append('\n');
            if (v is MapSurface surface)
            {
                var m = surface.Map;
                var pad = new string(' ', depth * 2 + 2);
                sb.Append(pad).Append("camera ").Append(m.CameraTarget);
                if (m.CameraBounds != null) sb.Append(" bounds ").Append(m.CameraBounds);
                sb.Append(" traffic ").Append(m.TrafficEnabled ? "on" : "off").Append('\n');
                for (int i = 0; i < m.Markers.Count; i++)
                {
                    var k = m.Markers[i];
                    sb.Append(pad).Append("marker ").Append(i + 1).Append(' ').Append(k.Position)
                      .Append(k.Tag != null ? " tag=" + k.Tag : "").Append(" icon=").Append(k.Icon?.ToString() ?? "default")
                      .Append(m.InfoWindowMarker == k ? " (info window)" : "").Append('\n');
                }
                foreach (var r in m.Polylines)
                    sb.Append(pad).Append("route ").Append(r.Points.Count).Append(" points")
                      .Append(r.Points.Count > 0 ? " from " + r.Points[0] + " to " + r.Points[r.Points.Count - 1] : "")
                      .Append(" color=").Append(Android.Graphics.Color.FromInt(r.Color)).Append('\n');
            }
            if (v is ViewGroup g) foreach (var c in g.ShownChildren()) Print(c, depth + 1, sb);
        }
    }
}
