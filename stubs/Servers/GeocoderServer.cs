// Stand-in for Google's geocoding API (maps/api/geocode/json, what LocationAPI calls): matches the
// address text before its first comma against a small list of places; the region text after it
// (and the region parameter) picks between places of one name. Answers in Google's JSON shape.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

#pragma warning disable CS0649 // data classes filled by Json.NET

namespace draviTo.Stubs.Servers
{
    internal sealed class GeocoderServer
    {
        private sealed class Place { public string Name, Country; public double Lat, Lng; }
        private sealed class PlaceList { public Dictionary<string, Dictionary<string, string>> Countries; public List<Place> Places; }

        private readonly PlaceList mData;

        public GeocoderServer(string dataDirectory)
        {
            mData = JsonConvert.DeserializeObject<PlaceList>(File.ReadAllText(Path.Combine(dataDirectory, "places.json")));
        }

        /// <summary>Answers the geocode path, or null for any other path.</summary>
        public Reply Handle(string method, string path, string query)
        {
            if (path != "/maps/api/geocode/json") return null;
            if (method != "GET") return Reply.Text(405, "GET only");
            var parameters = ParseQuery(query);
            if (!parameters.TryGetValue("address", out string address) || address.Trim().Length == 0)
                return Reply.Json(200, new { results = new object[0], status = "INVALID_REQUEST" });

            int comma = address.IndexOf(',');
            string name = (comma < 0 ? address : address.Substring(0, comma)).Trim();
            var regions = new List<string>();
            if (comma >= 0) regions.AddRange(address.Substring(comma + 1).Split(',', '|'));
            if (parameters.TryGetValue("region", out string region)) regions.AddRange(region.Split('|'));

            Place place = Find(name, regions.Select(r => r.Trim()).Where(r => r.Length > 0).ToList());
            if (place == null) return Reply.Json(200, new { results = new object[0], status = "ZERO_RESULTS" });
            return Reply.Json(200, new
            {
                results = new[]
                {
                    new
                    {
                        formatted_address = place.Name + ", " + CountryName(place.Country),
                        geometry = new { location = new { lat = place.Lat, lng = place.Lng } },
                    },
                },
                status = "OK",
            });
        }

        /// <summary>Places of that name; the first region naming one's country wins, else the first.</summary>
        private Place Find(string name, List<string> regions)
        {
            var candidates = mData.Places.Where(p => Same(p.Name, name)).ToList();
            foreach (string region in regions)
            {
                var match = candidates.FirstOrDefault(p => Same(p.Country, region) || CountryNames(p.Country).Any(n => Same(n, region)));
                if (match != null) return match;
            }
            return candidates.FirstOrDefault();
        }

        private IEnumerable<string> CountryNames(string code) =>
            mData.Countries.TryGetValue(code, out var names) ? names.Values : Enumerable.Empty<string>();

        private string CountryName(string code) =>
            mData.Countries.TryGetValue(code, out var names) && names.TryGetValue("en", out var en) ? en : code;

        /// <summary>Case- and accent-insensitive, so "espana" matches "España".</summary>
        private static bool Same(string a, string b) =>
            string.Compare(a, b, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) == 0;

        /// <summary>
        /// Splits the raw query on '&amp;' and the first '='; '+' means a space, %XX is UTF-8.
        /// </summary>
        private static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = Decode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : Decode(pair.Substring(eq + 1));
                if (!result.ContainsKey(key)) result[key] = value;
            }
            return result;
        }

        private static string Decode(string text)
        {
            text = text.Replace('+', ' ');
            try { return Uri.UnescapeDataString(text); } catch (UriFormatException) { return text; }
        }
    }
}
