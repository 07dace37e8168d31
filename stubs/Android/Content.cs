// Stand-in for Android: Android.Content (Context, Intent, SharedPreferences), Android.Content.PM
// (package info from the app's AndroidManifest.xml, permissions) and Android.Content.Res.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public class Context : Java.Lang.Object
    {
        public const string LocationService = "location";

        public Resources Resources => Resources.Instance;
        public PackageManager PackageManager => PackageManager.Instance;
        public string PackageName => AppManifest.Read().Package;

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        /// <summary>
        /// Only the location service exists here; any other name gives null, where Android returns
        /// the matching system service.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name)
            => name == LocationService ? Android.Locations.LocationManager.Instance : null;

        public virtual void StartActivity(Intent intent) => ActivityStack.Start(intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(Context packageContext, Type type) { ComponentType = type; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        internal Type ComponentType { get; }
        internal string Action { get; }
        internal Android.Net.Uri Data { get; }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        bool Contains(string key);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
        void Apply();
    }

    // One preferences file per name, kept as JSON in <data>/shared_prefs/<name>.json.
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly string path;

        internal static void Reset() { lock (open) open.Clear(); }

        internal static SharedPreferences Get(string name)
        {
            lock (open)
            {
                if (!open.TryGetValue(name, out var p)) open[name] = p = new SharedPreferences(name);
                return p;
            }
        }

        SharedPreferences(string name)
        {
            path = Path.Combine(AndroidHost.DataDir, "shared_prefs", name + ".json");
            if (!File.Exists(path)) return;
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            foreach (var p in doc.RootElement.EnumerateObject())
                values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                    : p.Value.ValueKind == JsonValueKind.True ? true
                    : p.Value.ValueKind == JsonValueKind.False ? false
                    : (object)p.Value.GetDouble();
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);
        public string GetString(string key, string defValue) { lock (values) return values.TryGetValue(key, out var v) ? (string)v : defValue; }
        public bool GetBoolean(string key, bool defValue) { lock (values) return values.TryGetValue(key, out var v) ? (bool)v : defValue; }
        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }

        void Write(Dictionary<string, object> changes)
        {
            lock (values)
            {
                foreach (var c in changes)
                    if (c.Value == null) values.Remove(c.Key); else values[c.Key] = c.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }

            // A null string removes the key, as on Android.
            public ISharedPreferencesEditor PutString(string key, string value) { lock (changes) changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { lock (changes) changes[key] = value; return this; }
            public bool Commit()
            {
                lock (changes) { prefs.Write(changes); changes.Clear(); }
                // Always true here; a failed write throws instead of giving false as Commit does
                // on Android.
                return true;
            }
            /// <summary>
            /// Writes to disk before returning, whereas Android's Apply updates memory at once and
            /// writes in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    public enum Permission { Granted = 0, Denied = -1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public int VersionCode { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>
        /// The package name and flags are ignored: any name gets the app's own manifest data, where
        /// Android throws NameNotFoundException for an unknown package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var m = AppManifest.Read();
            return new PackageInfo { PackageName = m.Package, VersionCode = m.VersionCode, VersionName = m.VersionName };
        }
    }

    // The app's Properties/AndroidManifest.xml, copied next to the app assembly.
    internal sealed class AppManifest
    {
        public string Package = "", VersionName = "";
        public int VersionCode;
        static AppManifest cached;

        internal static void Reset() => cached = null;

        public static AppManifest Read()
        {
            if (cached != null) return cached;
            var m = new AppManifest();
            var file = AndroidHost.SearchDirectories()
                .SelectMany(d => new[] { Path.Combine(d, "Properties", "AndroidManifest.xml"), Path.Combine(d, "AndroidManifest.xml") })
                .FirstOrDefault(File.Exists);
            if (file != null)
            {
                XNamespace android = "http://schemas.android.com/apk/res/android";
                var root = XDocument.Load(file).Root;
                m.Package = (string)root.Attribute("package") ?? "";
                m.VersionName = (string)root.Attribute(android + "versionName") ?? "";
                int.TryParse((string)root.Attribute(android + "versionCode"), out m.VersionCode);
            }
            return cached = m;
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale => Java.Util.Locale.Default;
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        public Configuration Configuration { get; } = new Configuration();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            // Throws a plain Exception whose message names Resources.NotFoundException, so a
            // handler for that type, as used on Android, will not catch it here.
            if (ResourceNames.Drawable(id) == null) throw new Exception("Resources$NotFoundException: Resource ID #0x" + id.ToString("x"));
            return new Android.Graphics.Drawables.Drawable { ResourceId = id };
        }
    }
}
