/*
 * Wraps the private "main" SharedPreferences file, reading values directly and staging writes in
 * one lazily made editor until Save applies them. Doubles are stored as text and parsed back by
 * GetDouble.
 */
using System;
using System.Globalization;
using Android.Content;

namespace draviTo.Shared.Android
{
    public class PreferenceStore : Java.Lang.Object, IUserSettings
    {
        private ISharedPreferences preferences;
        private ISharedPreferencesEditor editor;
        public PreferenceStore(Context context)
        {
            preferences = context.GetSharedPreferences("main", FileCreationMode.Private);
        }

        /// <summary>
        /// One editor is reused by every SetValue, so staged values build up until Save.
        /// </summary>
        ISharedPreferencesEditor GetEditor()
        {
            if (editor == null)
            {
                editor = preferences.Edit();
            }
            return editor;
        }

        public void SetValue(double value, string name)
        {
            // ToString uses the current culture, so a value may be written with a comma, as
            // "51,5"; GetDouble reads both forms.
            GetEditor().PutString(name, value.ToString());
        }

        public void SetValue(string value, string name)
        {
            GetEditor().PutString(name, value);
        }

        public void SetValue(bool value, string name) {
            GetEditor().PutBoolean(name, value);
        }
        public string GetValue(string name)
        {
            // Returns null when the name is absent.
            return preferences.GetString(name, null);
        }

        public double GetDouble(string name, double defaultValue)
        {
            var value = preferences.GetString(name, null);
            if (value == null) return defaultValue;

            double doubleResult = defaultValue;
            // The text is read in the invariant culture, as written, then with commas turned to
            // dots, so "51.5" and "51,5" both read as 51.5 whatever the current culture.
            string[] valueArray = new string[]{value, value.Replace(',', '.')};
            foreach (string val in valueArray)
            {
                try
                {
                    if (Double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleResult))
                    {
                        return doubleResult;
                    }
                }
                catch { }
            }

            // If neither form parses, the caller's default is returned.
            return defaultValue;
        }
        public bool GetBool(string name, bool defaultValue) {
            return preferences.GetBoolean(name, defaultValue);
        }
        public void Save()
        {
            // Apply updates the in-memory preferences at once and writes to disk in the
            // background.
            GetEditor().Apply();
        }

        public bool HasValue(string name)
        {
            // True for a value of any type stored under the name.
            return preferences.Contains(name);
        }
    }
}
