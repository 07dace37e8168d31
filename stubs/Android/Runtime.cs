// Stand-in for Android: Xamarin.Android runtime pieces (Android.Runtime) and small core Android
// namespaces (Android, Android.OS, Android.Net, Android.Util, Android.Text).
using System;
using System.Linq;
using System.Reflection;
using Android.Host;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>Marks the assembly holding the app's Resource designer class.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    /// <summary>Runs the app's Resource.UpdateIdValues() once, which copies the app's resource ids
    /// into the libraries' Resource classes.</summary>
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
        public static int Debug(string tag, string format, params object[] args)
        {
            AndroidHost.WriteLog("[log] " + tag + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args)));
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; internal set; } = 2f;
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The stand-in reports Android 9 (API 28).</summary>
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)28;
        }
    }

    /// <summary>Posts work to the main looper; nothing runs inline.</summary>
    public class Handler : Java.Lang.Object
    {
        public bool Post(Action action) { MainLooper.Instance.Post(action, 0); return true; }
        public bool PostDelayed(Action action, long delayMillis) { MainLooper.Instance.Post(action, delayMillis); return true; }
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
