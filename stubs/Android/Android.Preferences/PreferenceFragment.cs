// Stand-in for Android.Preferences.PreferenceFragment (Mono.Android): a fragment showing the
// preferences of an xml resource (res/xml/<name>.xml), kept by key.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Android.Preferences
{
    public abstract class PreferenceFragment : Android.App.Fragment
    {
        readonly Dictionary<string, Preference> preferences = new Dictionary<string, Preference>();
        PreferenceManager manager;

        public PreferenceManager PreferenceManager => manager ??= new PreferenceManager(Activity);

        public void AddPreferencesFromResource(int preferencesResId)
        {
            string path = Android.Content.Res.Resources.FilePath(preferencesResId, "xml")
                ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + preferencesResId.ToString("x"));
            foreach (var e in XDocument.Load(path).Root.DescendantsAndSelf())
            {
                string key = e.Attribute(XName.Get("key", Android.Views.LayoutInflater.AndroidNs))?.Value;
                if (key == null) continue;
                // Only key and title are kept, and a title such as "@string/x" stays raw text,
                // where Android resolves the resource.
                preferences[key] = new Preference
                {
                    Key = key,
                    Title = e.Attribute(XName.Get("title", Android.Views.LayoutInflater.AndroidNs))?.Value,
                };
            }
        }

        public Preference FindPreference(string key) => preferences.TryGetValue(key, out var p) ? p : null;
    }
}
