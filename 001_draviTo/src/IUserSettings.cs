/*
 * Key-value settings store: values are set by name, doubles and booleans are read back with a
 * default, and Save persists changes.
 */
namespace draviTo
{
    public interface IUserSettings
    {
        /// <summary>
        /// The value comes first and the name second, the reverse of the getters.
        /// </summary>
        void SetValue(double value, string name);

        void SetValue(string value, string name);

        void SetValue(bool value, string name);

        string GetValue(string name);

        double GetDouble(string name, double defaultValue);

        bool GetBool(string name, bool defaultValue);

        bool HasValue(string name);

        void Save();
    }
}
