// Stand-in for an Android phone: a console program that boots the TorneLia app (its MainLauncher
// activity) on the Android stand-in and reads commands, one a line, from standard input.
// Settings from environment variables:
//   DRAVITO_URL_ROOT, DRAVITO_GEOCODE_ROOT  the fuel-sites and geocoder roots; when the first is
//                                           unset, stubs/Servers is started here on 127.0.0.1
//   DRAVITO_DATA                            the device's data folder (preferences, database)
//   DRAVITO_LOCALE                          the device locale, default en-GB
using System;
using System.Globalization;
using Android.Host;
using draviTo;
using draviTo.Stubs.Servers;

namespace draviTo.Stubs.Device
{
    internal static class Program
    {
        private const string Help = "commands: screen, tap <id or text>, type <id> <text>, back, wait <seconds>, location <lat> <lng>, " +
                                    "marker <n>, infowindow, maptap, dialog <button>, swipe <page>, start <activity>, quit";

        public static int Main(string[] args)
        {
            StubServer servers = null;
            var root = Environment.GetEnvironmentVariable("DRAVITO_URL_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                servers = StubServer.Start(0);
                root = servers.Root;
                Console.WriteLine("[servers] " + root);
            }
            SharedConstants.URLRoot = root;
            SharedConstants.GeocodeURLRoot = Environment.GetEnvironmentVariable("DRAVITO_GEOCODE_ROOT") ?? root;
            AndroidHost.DataDir = Environment.GetEnvironmentVariable("DRAVITO_DATA") ?? AndroidHost.DataDir;
            AndroidHost.Locale = Environment.GetEnvironmentVariable("DRAVITO_LOCALE") ?? AndroidHost.Locale;

            AndroidHost.Boot(typeof(TorneLia.Android.MainActivity).Assembly);
            Console.WriteLine(Help);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                {
                    Console.WriteLine("> " + line.Trim());
                    Execute(line.Trim());
                }
            }
            AndroidHost.Shutdown();
            servers?.Dispose();
            return 0;
        }

        private static void Execute(string line)
        {
            var parts = line.Split(' ', 2);
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            bool done = true;
            try
            {
                switch (parts[0])
                {
                    case "screen": Console.WriteLine(AndroidHost.Screen()); break;
                    case "tap": done = AndroidHost.Tap(rest); break;
                    case "type":
                        var field = rest.Split(' ', 2);
                        done = AndroidHost.Type(field[0], field.Length > 1 ? field[1] : ""); break;
                    case "back": AndroidHost.Back(); break;
                    case "wait": AndroidHost.Wait(double.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "location":
                        var point = rest.Split(' ');
                        AndroidHost.DeliverLocation(double.Parse(point[0], CultureInfo.InvariantCulture), double.Parse(point[1], CultureInfo.InvariantCulture)); break;
                    case "marker": done = AndroidHost.TapMarker(int.Parse(rest)); break;
                    case "infowindow": done = AndroidHost.TapInfoWindow(); break;
                    case "maptap": done = AndroidHost.TapMap(); break;
                    case "dialog": done = AndroidHost.PressDialogButton(rest); break;
                    case "swipe": done = AndroidHost.Swipe(int.Parse(rest)); break;
                    case "start": done = AndroidHost.StartActivity(rest); break;
                    default: Console.WriteLine(Help); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                done = false;
            }
            if (!done)
            {
                Console.WriteLine("[device] could not: " + line);
            }
        }
    }
}
