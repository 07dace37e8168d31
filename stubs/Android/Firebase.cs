// Stand-in for Android: the Firebase Realtime Database client. Values are written into
// <data>/firebase.json, one object per database URL, nested by child path.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using Android.Host;

namespace Firebase.Database
{
    public class FirebaseDatabase : Java.Lang.Object
    {
        readonly string url;
        FirebaseDatabase(string url) { this.url = url; }

        /// <summary>
        /// Each call makes a new instance in this stub, whereas Firebase returns one shared
        /// instance per database URL.
        /// </summary>
        public static FirebaseDatabase GetInstance(string url) => new FirebaseDatabase(url);

        public DatabaseReference Reference => new DatabaseReference(url, new List<string>());
    }

    public class DatabaseReference : Java.Lang.Object
    {
        static readonly object gate = new object();
        readonly string database;
        readonly List<string> path;

        internal DatabaseReference(string database, List<string> path) { this.database = database; this.path = path; }

        public DatabaseReference Child(string pathString)
        {
            var p = new List<string>(path);
            p.AddRange(pathString.Split('/', System.StringSplitOptions.RemoveEmptyEntries));
            return new DatabaseReference(database, p);
        }

        // A child with a new unique key (nothing is written until SetValue).
        public DatabaseReference Push() => Child("-" + System.Guid.NewGuid().ToString("N").Substring(0, 19));

        public void SetValue(Java.Lang.Object value)
        {
            lock (gate)
            {
                var file = Path.Combine(AndroidHost.DataDir, "firebase.json");
                var root = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject : null;
                root ??= new JsonObject();
                var node = root[database] as JsonObject ?? (JsonObject)(root[database] = new JsonObject());
                for (int i = 0; i < path.Count - 1; i++)
                    node = node[path[i]] as JsonObject ?? (JsonObject)(node[path[i]] = new JsonObject());
                var key = path.Count > 0 ? path[path.Count - 1] : null;
                // Only bool and int keep their type here; other values are stored as strings,
                // unlike Firebase, which keeps numbers, maps and lists.
                JsonNode json = value?.Value switch
                {
                    null => null,
                    bool b => JsonValue.Create(b),
                    int n => JsonValue.Create(n),
                    _ => JsonValue.Create(value.ToString()),
                };
                if (key == null) root[database] = json;
                else if (json == null) node.Remove(key);
                else node[key] = json;
                Directory.CreateDirectory(AndroidHost.DataDir);
                File.WriteAllText(file, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            }
        }
    }
}
