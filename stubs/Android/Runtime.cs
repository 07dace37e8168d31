// Stand-in for Android: Xamarin.Android runtime pieces (Android.Runtime) and small core Android
// namespaces (Android, Android.OS, Android.Net, Android.Util, Android.Text), and the lookup of the
// app's Resource ids, layouts and drawables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Host;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    // Marks the assembly holding the app's Resource designer class.
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    // Runs the app's Resource.UpdateIdValues() once, which copies the app's resource ids
    // into the libraries' Resource classes.
    public static class ResourceIdManager
    {
        static bool done;
        static readonly object gate = new object();

        public static void UpdateIdValues()
        {
            lock (gate)
            {
                if (done) return;
                done = true;
            }
            var type = ResourceNames.AppResourceType();
            var method = type?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            try { method?.Invoke(null, null); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// A plain .NET cast is used, so an instance that is not already a T throws
        /// InvalidCastException. The real JavaCast checks the Java type and can return a new T
        /// wrapper for the same Java object.
        /// </summary>
        public static T JavaCast<T>(this Java.Lang.Object instance) where T : Java.Lang.Object
            => instance == null ? null : (T)instance;
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// The message goes to the host log and 0 is returned; the real Log.Debug writes to logcat
        /// and returns the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string format, params object[] args)
        {
            AndroidHost.WriteLog("[log] " + tag + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args)));
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Density is fixed at 2 here, not read from the device's screen as on Android.
        /// </summary>
        public float Density { get; internal set; } = 2f;
    }
}

namespace Android.OS
{
    /// <summary>
    /// Bundle holds no values in this stub; the real class stores keyed extras.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            // The stand-in reports Android 9 (API 28).
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)28;
        }
    }

    // Posts work to the main looper; nothing runs inline. Work not yet run can be dropped.
    public class Handler : Java.Lang.Object
    {
        readonly List<Action> mPending = new List<Action>();

        /// <summary>
        /// Every Handler posts to the main looper here and PostDelayed always returns true. A real
        /// Handler runs work on the looper it was created with.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            Action run = null;
            run = () => { if (mPending.Remove(run)) action(); };
            mPending.Add(run);
            MainLooper.Instance.Post(run, delayMillis);
            return true;
        }

        /// <summary>
        /// The token is ignored and all work not yet run is dropped. On Android, only a null token
        /// clears everything; any other token removes only the messages that carry it.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) { mPending.Clear(); }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }
}

namespace Android.Text.Method
{
    // The code imports this namespace without using a type from it.
    internal static class NamespaceMarker { }
}

namespace Android.Host
{
    // Names and values from the app's Resource class (found through
    // [assembly: ResourceDesigner(..., IsApplication = true)]) and the layout files.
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

        // An id by name; with create, a name the app's Resource.Id lacks gets a new id.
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
