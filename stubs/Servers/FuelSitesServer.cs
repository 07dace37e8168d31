// Stand-in for the fuel-sites API under SharedConstants.URLRoot (what ConfigAPI and StationsAPI
// call): the configuration per network code, station search near a point or along a route with the
// ticked filters, and the option icons (every icon is the same small blank PNG).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

#pragma warning disable CS0649 // data classes filled by Json.NET

namespace draviTo.Stubs.Servers
{
    internal sealed class FuelSitesServer
    {
        private const double NearRadiusKm = 25;
        private const double RouteWidthKm = 5;
        private const int RoutePoints = 11;

        private sealed class Item { public int Id; public string Name; public string Icon; }
        private sealed class Config { public string Code; public string MapName; public List<int> Facilities, CardNetworks, Networks; }
        private sealed class Catalogue { public List<Item> Facilities, CardNetworks, Networks; public List<Config> Configs; }

        private sealed class Station
        {
            public int Id, Option;
            public double Lat, Lng;
            public string Title, SubTitle, Phone;
            public List<string> Address, Codes;
            public List<int> Facilities, Cards;
        }

        /// <summary>The body of both searches; route fields are zero for near and the other way round.</summary>
        private sealed class Search
        {
            public double Latitude, Longitude, FromLatitude, FromLongitude, ToLatitude, ToLongitude;
            public List<int> Facilities, CardNetworks, Networks;
            public string NetworkCode;
        }

        private readonly Catalogue mCatalogue;
        private readonly List<Station> mStations;
        private readonly byte[] mIcon;

        public FuelSitesServer(string dataDirectory)
        {
            mCatalogue = JsonConvert.DeserializeObject<Catalogue>(File.ReadAllText(Path.Combine(dataDirectory, "configs.json")));
            mStations = JsonConvert.DeserializeObject<List<Station>>(File.ReadAllText(Path.Combine(dataDirectory, "stations.json")));
            mIcon = File.ReadAllBytes(Path.Combine(dataDirectory, "blank.png"));
        }

        /// <summary>Answers the paths of this server, or null for any other path.</summary>
        public Reply Handle(string method, string path, string body, string host)
        {
            if (path.StartsWith("/api/config/", StringComparison.Ordinal))
            {
                if (method != "GET") return Reply.Text(405, "GET only");
                return ConfigReply(Uri.UnescapeDataString(path.Substring("/api/config/".Length)), host);
            }
            if (path == "/api/stations/near" || path == "/api/stations/route")
            {
                if (method != "POST") return Reply.Text(405, "POST only");
                Search search;
                try { search = JsonConvert.DeserializeObject<Search>(body, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }); }
                catch (JsonException e) { return Reply.Text(400, "bad JSON: " + e.Message); }
                if (search == null) return Reply.Text(400, "a JSON object is needed");
                return path.EndsWith("near", StringComparison.Ordinal) ? Near(search, host) : Route(search, host);
            }
            if (path.StartsWith("/icons/", StringComparison.Ordinal) && path.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            {
                if (method != "GET") return Reply.Text(405, "GET only");
                return new Reply { Status = 200, ContentType = "image/png", Body = mIcon };
            }
            return null;
        }

        private static string IconUrl(string host, string name) => "http://" + host + "/icons/" + Uri.EscapeDataString(name) + ".png";

        private Reply ConfigReply(string code, string host)
        {
            var config = mCatalogue.Configs.FirstOrDefault(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));
            if (config == null) return Reply.Text(404, "no configuration for network code '" + code + "'");
            object Ticked(List<Item> all, List<int> ids) =>
                ids.Select(id => all.First(i => i.Id == id)).Select(i => new { i.Id, i.Name, Selected = true }).ToList();
            return Reply.Json(200, new
            {
                UrlName = config.Code,
                config.MapName,
                Facilities = Ticked(mCatalogue.Facilities, config.Facilities),
                CardNetworks = Ticked(mCatalogue.CardNetworks, config.CardNetworks),
                Networks = Ticked(mCatalogue.Networks, config.Networks),
                CardTypes = config.CardNetworks.Select(id => mCatalogue.CardNetworks.First(i => i.Id == id))
                    .Select(i => new { i.Id, IconPath = IconUrl(host, i.Icon) }).ToList(),
            });
        }

        /// <summary>The ticked filters; an empty or missing list does not filter its category.</summary>
        private IEnumerable<Station> Filtered(Search s) => mStations.Where(st =>
            (s.Facilities == null || s.Facilities.Count == 0 || st.Facilities.Any(s.Facilities.Contains)) &&
            (s.CardNetworks == null || s.CardNetworks.Count == 0 || st.Cards.Any(s.CardNetworks.Contains)) &&
            (s.Networks == null || s.Networks.Count == 0 || s.Networks.Contains(st.Option)) &&
            (string.IsNullOrEmpty(s.NetworkCode) || st.Codes.Any(c => string.Equals(c, s.NetworkCode, StringComparison.OrdinalIgnoreCase))));

        private Reply Near(Search s, string host)
        {
            var found = Filtered(s)
                .Select(st => (st, km: Geo.DistanceKm(s.Latitude, s.Longitude, st.Lat, st.Lng)))
                .Where(x => x.km <= NearRadiusKm)
                .OrderBy(x => x.km)
                .Select(x => Shown(x.st, host)).ToList();
            return Reply.Json(200, new { Stations = found, Route = new List<object>() });
        }

        private Reply Route(Search s, string host)
        {
            var found = Filtered(s)
                .Select(st => (st, along: Geo.AlongSegment(s.FromLatitude, s.FromLongitude, s.ToLatitude, s.ToLongitude, st.Lat, st.Lng)))
                .Where(x => x.along.km <= RouteWidthKm)
                .OrderBy(x => x.along.t)
                .Select(x => Shown(x.st, host)).ToList();
            var route = Enumerable.Range(0, RoutePoints).Select(i => (double)i / (RoutePoints - 1)).Select(t => new
            {
                Latitude = s.FromLatitude + (s.ToLatitude - s.FromLatitude) * t,
                Longitude = s.FromLongitude + (s.ToLongitude - s.FromLongitude) * t,
            }).ToList();
            return Reply.Json(200, new { Stations = found, Route = route });
        }

        private object Shown(Station st, string host)
        {
            string option = mCatalogue.Networks.FirstOrDefault(n => n.Id == st.Option)?.Name ?? "Other";
            var cards = st.Cards.Select(id => mCatalogue.CardNetworks.FirstOrDefault(c => c.Id == id)?.Name).Where(n => n != null);
            return new
            {
                st.Id,
                Latitude = st.Lat,
                Longitude = st.Lng,
                st.Title,
                st.SubTitle,
                st.Address,
                NetworkDetails = option + ": " + string.Join(", ", cards),
                IconUrl = IconUrl(host, new string(st.SubTitle.ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray())),
                st.Phone,
                StationNumber = st.Id.ToString("D5"),
            };
        }
    }

    /// <summary>Distances on a sphere of the Earth's mean radius.</summary>
    internal static class Geo
    {
        private const double EarthKm = 6371.0;

        private static double Rad(double deg) => deg * Math.PI / 180.0;

        public static double DistanceKm(double lat1, double lng1, double lat2, double lng2)
        {
            double dLat = Rad(lat2 - lat1), dLng = Rad(lng2 - lng1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * EarthKm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        /// <summary>
        /// How far along the straight (linear in latitude/longitude) segment the point's nearest spot
        /// lies (t from 0 at the start to 1 at the end) and its distance from there.
        /// </summary>
        public static (double t, double km) AlongSegment(double lat1, double lng1, double lat2, double lng2, double lat, double lng)
        {
            double scale = Math.Cos(Rad((lat1 + lat2) / 2)); // longitude degrees shrink away from the equator
            double dx = (lng2 - lng1) * scale, dy = lat2 - lat1;
            double px = (lng - lng1) * scale, py = lat - lat1;
            double lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared == 0 ? 0 : Math.Clamp((px * dx + py * dy) / lengthSquared, 0, 1);
            return (t, DistanceKm(lat, lng, lat1 + (lat2 - lat1) * t, lng1 + (lng2 - lng1) * t));
        }
    }
}
