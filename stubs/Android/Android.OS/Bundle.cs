// Stand-in for Android.OS.Bundle (Mono.Android): a key/value map of extras and saved state.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();

        public Bundle() { }

        public Bundle(Bundle b) { if (b != null) foreach (var kv in b.Map) Map[kv.Key] = kv.Value; }

        /// <summary>
        /// Here a null key throws ArgumentNullException in ContainsKey and every Put; Android
        /// accepts null keys.
        /// </summary>
        public bool ContainsKey(string key) => Map.ContainsKey(key);
        public void Clear() { Map.Clear(); }
        public void PutAll(Bundle b) { foreach (var kv in b.Map) Map[kv.Key] = kv.Value; }

        internal object GetValue(string key) => key != null && Map.TryGetValue(key, out var v) ? v : null;

        T Read<T>(string key, T def) => key != null && Map.TryGetValue(key, out var v) && v is T t ? t : def;

        /// <summary>
        /// Typed Put values are plain .NET values, so Get gives null for them; Xamarin returns Java
        /// wrappers.
        /// </summary>
        public Java.Lang.Object Get(string key) => GetValue(key) as Java.Lang.Object;

        public void PutString(string key, string value) { Map[key] = value; }
        public void PutInt(string key, int value) { Map[key] = value; }
        public void PutLong(string key, long value) { Map[key] = value; }
        public void PutFloat(string key, float value) { Map[key] = value; }
        public void PutDouble(string key, double value) { Map[key] = value; }
        public void PutBoolean(string key, bool value) { Map[key] = value; }
        public void PutStringArray(string key, string[] value) { Map[key] = value; }

        public string GetString(string key) => Read<string>(key, null);
        public string GetString(string key, string defaultValue) => Read(key, defaultValue);
        public int GetInt(string key) => Read(key, 0);
        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);
        public bool GetBoolean(string key) => Read(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);
        public string[] GetStringArray(string key) => Read<string[]>(key, null);
        public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);
    }
}
