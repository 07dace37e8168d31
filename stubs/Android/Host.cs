// Stand-in for Android: the host side the device program drives (boot, looper access, input
// events, screen print) and the lookup of the app's Resource ids, layouts and drawables.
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
    public sealed class ViewInfo
    {
        public View View { get; internal set; }
        public string Type { get; internal set; }
        public int Id { get; internal set; }
        public string IdName { get; internal set; }
        public string Text { get; internal set; }
        public string Hint { get; internal set; }
        public bool Enabled { get; internal set; }
        public bool? Checked { get; internal set; }
        public string Image { get; internal set; }
        public string TextColor { get; internal set; }
        public string Background { get; internal set; }
        public string Url { get; internal set; }
        public MapInfo Map { get; internal set; }
        public IReadOnlyList<ViewInfo> Children { get; internal set; }
    }

    public sealed class DialogInfo
    {
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public IReadOnlyList<string> Buttons { get; internal set; }
        public bool Cancelable { get; internal set; }
    }

    public sealed class MarkerInfo
    {
        public int Number { get; internal set; }
        public double Latitude { get; internal set; }
        public double Longitude { get; internal set; }
        public string Tag { get; internal set; }
        public string Icon { get; internal set; }
    }

    public sealed class RouteInfo
    {
        public IReadOnlyList<(double Latitude, double Longitude)> Points { get; internal set; }
        public string Color { get; internal set; }
        public float Width { get; internal set; }
    }

    public sealed class MapInfo
    {
        public IReadOnlyList<MarkerInfo> Markers { get; internal set; }
        public IReadOnlyList<RouteInfo> Routes { get; internal set; }
        public double CameraLatitude { get; internal set; }
        public double CameraLongitude { get; internal set; }
        public string CameraBounds { get; internal set; }
        public bool Traffic { get; internal set; }
        public int? InfoWindowMarker { get; internal set; }
    }

    /// <summary>The Android host the device program drives. Everything the app does runs on one main
    /// looper thread; the input methods run there, then wait until the app is idle.</summary>
    public static class AndroidHost
    {
        static readonly List<string> errors = new List<string>(), log = new List<string>();

        /// <summary>Folder for SharedPreferences, permissions.txt and firebase.json (set before Boot).</summary>
        public static string DataDir { get; set; } = Path.Combine(AppContext.BaseDirectory, "data");
        /// <summary>Device locale tag, e.g. "en-GB", "es-ES" (set before Boot).</summary>
        public static string Locale { get; set; } = "en-GB";
        /// <summary>Receives each log line as it happens ("[analytics] ...", "[open] ...", "[error] ...").</summary>
        public static Action<string> LogHandler { get; set; } = Console.WriteLine;
        /// <summary>Seconds the input methods wait for the app to go idle.</summary>
        public static double IdleTimeoutSeconds { get; set; } = 30;

        public static Assembly AppAssembly { get; private set; }
        public static string AppLabel { get; private set; } = "app";
        public static bool IsRunning => MainLooper.Running != null;
        public static IReadOnlyList<string> Errors { get { lock (errors) return errors.ToList(); } }
        public static IReadOnlyList<string> LogLines { get { lock (log) return log.ToList(); } }

        internal static void WriteLog(string line)
        {
            lock (log) log.Add(line);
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

        /// <summary>Sets the culture from Locale, starts the main looper, runs the app's
        /// Resource.UpdateIdValues() and launches the [Activity(MainLauncher = true)] activity.</summary>
        public static void Boot(Assembly app)
        {
            if (IsRunning) Shutdown();
            AppAssembly = app;
            ResourceNames.Reset(app);
            lock (errors) errors.Clear();
            lock (log) log.Clear();
            CultureInfo culture;
            try { culture = new CultureInfo(Locale); } catch (CultureNotFoundException) { culture = new CultureInfo("en-GB"); }
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = culture;
            Java.Util.Locale.Default = Java.Util.Locale.FromTag(Locale);
            SharedPreferences.Reset();
            Android.Content.PM.AppManifest.Reset();
            Locations.Reset();
            ActivityStack.Reset();
            var looper = MainLooper.Start(culture);
            var launcher = ActivityTypes(app).FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                           ?? throw new InvalidOperationException("No activity with [Activity(MainLauncher = true)] in " + app.GetName().Name);
            AppLabel = launcher.GetCustomAttribute<ActivityAttribute>().Label ?? launcher.Name;
            looper.Invoke(() =>
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
                Application.Context = new Context();
                ActivityStack.Launch(new Intent(Application.Context, launcher));
            });
            WaitIdle();
        }

        /// <summary>Stops the looper and forgets the running activities (like killing the process).</summary>
        public static void Shutdown()
        {
            MainLooper.Running?.Stop();
            ActivityStack.Reset();
        }

        /// <summary>Runs the function on the main looper and waits for it; exceptions are rethrown.</summary>
        public static T Run<T>(Func<T> func) => MainLooper.Instance.Invoke(func);
        public static void Run(Action action) => MainLooper.Instance.Invoke(action);

        /// <summary>Waits until nothing is due on the looper and no download, animation or HTTP
        /// request is in flight. Posts delayed into the future don't count.</summary>
        public static bool WaitIdle(double timeoutSeconds = -1)
            => MainLooper.Instance.WaitIdle((int)((timeoutSeconds < 0 ? IdleTimeoutSeconds : timeoutSeconds) * 1000));

        /// <summary>Lets the given real time pass (delayed posts fire when due), then waits for idle.</summary>
        public static void Wait(double seconds)
        {
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, seconds)));
            WaitIdle();
        }

        public static Activity TopActivity => IsRunning ? Run(() => ActivityStack.Top) : null;

        /// <summary>Starts an activity by class name (simple or full), as an explicit Intent does.</summary>
        public static void StartActivity(string className)
        {
            var type = ActivityTypes(AppAssembly).FirstOrDefault(t => string.Equals(t.FullName, className, StringComparison.OrdinalIgnoreCase))
                       ?? ActivityTypes(AppAssembly).FirstOrDefault(t => string.Equals(t.Name, className, StringComparison.OrdinalIgnoreCase))
                       ?? throw new ArgumentException("Unknown activity " + className);
            Act(() => { ActivityStack.Start(new Intent(Application.Context, type)); return true; });
        }

        /// <summary>The back key: cancels the top dialog if cancelable, else OnBackPressed.</summary>
        public static void Back() => Act(() => { ActivityStack.Back(); return true; });

        /// <summary>A location fix from the device: to LocationManager listeners and fused callbacks.</summary>
        public static void DeliverLocation(double latitude, double longitude) => Act(() => { Locations.Deliver(latitude, longitude); return true; });

        public static IReadOnlyList<DialogInfo> Dialogs() => Run(() => OpenDialogs().Select(d => new DialogInfo
        {
            Title = d.Title, Message = d.Message, Cancelable = d.Cancelable, Buttons = d.Buttons.Values.Select(b => b.Text).ToList()
        }).ToList());

        /// <summary>Presses the button with this text (case-insensitive) on the top-most open dialog.</summary>
        public static bool PressDialogButton(string text) => Act(() =>
        {
            var dialog = OpenDialogs().LastOrDefault(d => d.Buttons.Values.Any(b => Same(b.Text, text)));
            if (dialog == null) return false;
            dialog.Press(dialog.Buttons.First(b => Same(b.Value.Text, text)).Key);
            return true;
        });

        public static string IdName(int id) => ResourceNames.IdName(id);

        /// <summary>The first shown view of the top activity whose id name, else whose text, matches.</summary>
        public static View FindView(string idNameOrText) => Run(() => Find(idNameOrText));

        /// <summary>A tap: clicks the view or its nearest clickable ancestor, or the ListView row it is in.
        /// False when not found, disabled, or a dialog is in the way.</summary>
        public static bool Tap(string idNameOrText) => Act(() => Find(idNameOrText) is View v && TapView(v));
        public static bool Tap(View view) => Act(() => TapView(view));

        /// <summary>Replaces an EditText's text (TextChanged fires). False when not found or disabled.</summary>
        public static bool Type(string idNameOrText, string text) => Act(() =>
        {
            if (!(Find(idNameOrText) is EditText edit) || !edit.Enabled || Blocked()) return false;
            edit.Text = text;
            return true;
        });

        /// <summary>Swipes the first shown ViewPager to the page (PageSelected fires on a change).</summary>
        public static bool Swipe(int page) => Act(() =>
        {
            var pager = Shown().OfType<Android.Support.V4.View.ViewPager>().FirstOrDefault();
            if (pager == null || !pager.Enabled || Blocked()) return false;
            pager.CurrentItem = page;
            return true;
        });

        public static MapInfo Map() => Run(() => ShownMap() is GoogleMap m ? DescribeMap(m) : null);

        /// <summary>Taps marker number n (1 = first added, as in the screen print).</summary>
        public static bool TapMarker(int number) => Act(() =>
        {
            var map = ShownMap();
            if (map == null || number < 1 || number > map.Markers.Count || Blocked()) return false;
            map.TapMarker(map.Markers[number - 1]);
            return true;
        });

        /// <summary>Taps the open info window (OnInfoWindowClick).</summary>
        public static bool TapInfoWindow() => Act(() => ShownMap() is GoogleMap m && !Blocked() && m.TapInfoWindow());

        /// <summary>Taps the map away from markers (MapClick at the camera target; closes the info window).</summary>
        public static bool TapMap() => Act(() =>
        {
            var map = ShownMap();
            if (map == null || Blocked()) return false;
            map.TapMap(null);
            return true;
        });

        public static string WebViewUrl() => Run(() => Shown().OfType<Android.Webkit.WebView>().FirstOrDefault()?.Url);

        /// <summary>The shown view tree of the top activity (null when no activity runs).</summary>
        public static ViewInfo Describe() => Run(() => ActivityStack.Top is Activity a ? Describe(a.Content) : null);

        /// <summary>The screen as text: top activity, its shown views indented (type, #id, "text",
        /// state, image), map state under the map view, then open dialogs with their [buttons].</summary>
        public static string Screen() => Run(() =>
        {
            var sb = new StringBuilder();
            var top = ActivityStack.Top;
            if (top == null) return "(no activity)\n";
            sb.Append(top.GetType().Name).Append('\n');
            foreach (var child in top.Content.ShownChildren()) Print(Describe(child), 1, sb);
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

        // ---- helpers (run on the looper) ----

        static bool Act(Func<bool> action)
        {
            bool result = Run(() => { try { return action(); } catch (Exception e) { ReportError(e); return false; } });
            WaitIdle();
            return result;
        }

        static bool Same(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        static IEnumerable<Type> ActivityTypes(Assembly app)
            => new[] { app }.Concat(AppDomain.CurrentDomain.GetAssemblies()).Where(a => a != null && !a.IsDynamic).Distinct()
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
                   ?? shown.FirstOrDefault(v => string.Equals(ResourceNames.IdName(v.Id), query, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>What a tap on the view reaches: the view or its nearest clickable ancestor, or
        /// the ListView row it is in (null: nothing takes the tap).</summary>
        static View TapTarget(View view)
        {
            for (var x = view; x != null; x = x.ParentGroup)
            {
                if (x.Clickable || x is CompoundButton || x.ParentGroup is ListView) return x;
            }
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

        static MapInfo DescribeMap(GoogleMap m) => new MapInfo
        {
            Markers = m.Markers.Select((k, i) => new MarkerInfo
            {
                Number = i + 1, Latitude = k.Position?.Latitude ?? 0, Longitude = k.Position?.Longitude ?? 0,
                Tag = k.Tag?.ToString(), Icon = k.Icon?.ToString() ?? "default"
            }).ToList(),
            Routes = m.Polylines.Select(p => new RouteInfo
            {
                Points = p.Points.Select(q => (q.Latitude, q.Longitude)).ToList(),
                Color = Android.Graphics.Color.FromInt(p.Color).ToString(),
                Width = p.Width
            }).ToList(),
            CameraLatitude = m.CameraTarget.Latitude,
            CameraLongitude = m.CameraTarget.Longitude,
            CameraBounds = m.CameraBounds?.ToString(),
            Traffic = m.TrafficEnabled,
            InfoWindowMarker = m.InfoWindowMarker == null ? (int?)null : m.Markers.IndexOf(m.InfoWindowMarker) + 1,
        };

        static string ImageName(object image) => image switch
        {
            null => null,
            int id => ResourceNames.Drawable(id) ?? "#" + id,
            Android.Graphics.Drawables.AnimationDrawable a => "animation (" + a.Frames + " frames" + (a.Running ? ", running" : "") + ")",
            Android.Graphics.Drawables.Drawable d => ResourceNames.Drawable(d.ResourceId) ?? "drawable",
            _ => image.ToString(),
        };

        static ViewInfo Describe(View v) => new ViewInfo
        {
            View = v,
            Type = v is MapSurface ? "Map" : v.GetType().Name,
            Id = v.Id,
            IdName = ResourceNames.IdName(v.Id),
            Text = (v as TextView)?.Text,
            Hint = (v as TextView)?.Hint,
            Enabled = v.Enabled,
            Checked = (v as CompoundButton)?.Checked,
            Image = ImageName((v as ImageView)?.Image),
            TextColor = (v as TextView)?.TextColor?.ToString(),
            Background = v.Background?.ToString() ?? (v.BackgroundResource != 0 ? ResourceNames.Drawable(v.BackgroundResource) : null),
            Url = (v as Android.Webkit.WebView)?.Url,
            Map = v is MapSurface s ? DescribeMap(s.Map) : null,
            Children = v is ViewGroup g ? g.ShownChildren().Select(Describe).ToList() : new List<ViewInfo>(),
        };

        static void Print(ViewInfo v, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(v.Type);
            if (v.IdName != null) sb.Append(" #").Append(v.IdName);
            if (v.Checked != null) sb.Append(v.Checked.Value ? " [x]" : " [ ]");
            if (v.Text != null && (v.Text.Length > 0 || v.View is EditText)) sb.Append(" \"").Append(v.Text.Replace("\n", "\\n")).Append('"');
            if (v.Text == "" && !string.IsNullOrEmpty(v.Hint)) sb.Append(" (hint \"").Append(v.Hint).Append("\")");
            if (!v.Enabled) sb.Append(" disabled");
            if (v.TextColor != null) sb.Append(" color=").Append(v.TextColor);
            if (v.Background != null) sb.Append(" bg=").Append(v.Background);
            if (v.Image != null) sb.Append(" img=").Append(v.Image);
            if (v.Url != null) sb.Append(" url=").Append(v.Url);
            sb.Append('\n');
            if (v.Map != null)
            {
                var pad = new string(' ', depth * 2 + 2);
                var m = v.Map;
                sb.Append(pad).Append("camera ").Append(m.CameraLatitude.ToString("0.00000", CultureInfo.InvariantCulture)).Append(',')
                  .Append(m.CameraLongitude.ToString("0.00000", CultureInfo.InvariantCulture));
                if (m.CameraBounds != null) sb.Append(" bounds ").Append(m.CameraBounds);
                sb.Append(" traffic ").Append(m.Traffic ? "on" : "off").Append('\n');
                foreach (var k in m.Markers)
                    sb.Append(pad).Append("marker ").Append(k.Number).Append(' ')
                      .Append(k.Latitude.ToString("0.00000", CultureInfo.InvariantCulture)).Append(',').Append(k.Longitude.ToString("0.00000", CultureInfo.InvariantCulture))
                      .Append(k.Tag != null ? " tag=" + k.Tag : "").Append(" icon=").Append(k.Icon)
                      .Append(m.InfoWindowMarker == k.Number ? " (info window)" : "").Append('\n');
                foreach (var r in m.Routes)
                    sb.Append(pad).Append("route ").Append(r.Points.Count).Append(" points")
                      .Append(r.Points.Count > 0 ? " from " + Fmt(r.Points[0]) + " to " + Fmt(r.Points[r.Points.Count - 1]) : "")
                      .Append(" color=").Append(r.Color).Append('\n');
            }
            foreach (var c in v.Children) Print(c, depth + 1, sb);
        }

        static string Fmt((double Latitude, double Longitude) p)
            => p.Latitude.ToString("0.00000", CultureInfo.InvariantCulture) + "," + p.Longitude.ToString("0.00000", CultureInfo.InvariantCulture);
    }

    /// <summary>Names and values from the app's Resource class (found through
    /// [assembly: ResourceDesigner(..., IsApplication = true)]) and the layout files.</summary>
    internal static class ResourceNames
    {
        static readonly object gate = new object();
        static Assembly app;
        static Dictionary<string, Dictionary<string, int>> byName;
        static Dictionary<string, Dictionary<int, string>> byValue;
        static int nextId = 0x7f300000;

        internal static void Reset(Assembly assembly) { lock (gate) { app = assembly; byName = null; byValue = null; } }

        public static Type AppResourceType()
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic);
            var candidates = (app != null ? new[] { app }.Concat(loaded) : loaded).ToList();
            foreach (var a in candidates)
            {
                foreach (var attr in SafeAttributes(a))
                    if (attr.IsApplication && a.GetType(attr.FullName) is Type t) return t;
            }
            bool IsAppDesigner(Type t) => t.Name == "Resource" && t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null
                                          && t.GetNestedType("Id")?.GetFields().Any(f => f.IsLiteral) == true;
            foreach (var a in app != null ? new[] { app } : candidates.ToArray())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                if (types.FirstOrDefault(IsAppDesigner) is Type found) return found;
            }
            return null;
        }

        static IEnumerable<Android.Runtime.ResourceDesignerAttribute> SafeAttributes(Assembly a)
        {
            try { return a.GetCustomAttributes<Android.Runtime.ResourceDesignerAttribute>().ToList(); }
            catch { return Enumerable.Empty<Android.Runtime.ResourceDesignerAttribute>(); }
        }

        static void Load()
        {
            if (byName != null) return;
            byName = new Dictionary<string, Dictionary<string, int>>();
            byValue = new Dictionary<string, Dictionary<int, string>>();
            var type = AppResourceType();
            foreach (var kind in new[] { "Id", "Layout", "Drawable", "Mipmap" })
            {
                var names = byName[kind] = new Dictionary<string, int>();
                var values = byValue[kind] = new Dictionary<int, string>();
                var nested = type?.GetNestedType(kind);
                if (nested == null) continue;
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int v = f.IsLiteral ? (int)f.GetRawConstantValue() : (int)f.GetValue(null);
                    names[f.Name] = v;
                    if (!values.ContainsKey(v)) values[v] = f.Name;
                }
            }
        }

        static string Name(string kind, int value) { lock (gate) { Load(); return byValue[kind].TryGetValue(value, out var n) ? n : null; } }
        static int? Value(string kind, string name) { lock (gate) { Load(); return byName[kind].TryGetValue(name, out var v) ? v : (int?)null; } }

        public static string Layout(int value) => Name("Layout", value);
        public static string Drawable(int value) => Name("Drawable", value) ?? Name("Mipmap", value);
        public static string IdName(int value) => value == 0 ? null : Name("Id", value);
        public static int? LayoutValue(string name) => Value("Layout", name);
        public static int? DrawableValue(string name) => Value("Drawable", name) ?? Value("Mipmap", name);

        /// <summary>An id by name; with create, a name the app's Resource.Id lacks gets a new id.</summary>
        public static int? IdValue(string name, bool create = false)
        {
            lock (gate)
            {
                Load();
                if (byName["Id"].TryGetValue(name, out var v)) return v;
                if (!create) return null;
                v = nextId++;
                byName["Id"][name] = v;
                byValue["Id"][v] = name;
                return v;
            }
        }

        public static string LayoutFile(string name)
        {
            foreach (var dir in AndroidHost.SearchDirectories())
            {
                var folder = Path.Combine(dir, "Resources", "layout");
                if (!Directory.Exists(folder)) continue;
                var exact = Path.Combine(folder, name + ".axml");
                if (File.Exists(exact)) return exact;
                var match = Directory.GetFiles(folder).FirstOrDefault(f =>
                    string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase) &&
                    (f.EndsWith(".axml", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)));
                if (match != null) return match;
            }
            return null;
        }
    }
}
