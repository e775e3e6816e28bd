// Stand-in for Silverlight's System.IO.IsolatedStorage.IsolatedStorageSettings: the application's settings,
// read once per process from a file in the application's user store, and written back by Save with each
// value's type, so that every value reads back as the same type.
using System.Collections.Generic;
using System.Text.Json;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private const string FileName = "ApplicationSettings.json";

        private static readonly IsolatedStorageSettings _applicationSettings = Load();

        /// <summary>Each setting's value by its name.</summary>
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return _applicationSettings; }
        }

        public object this[string key]
        {
            get { return _settings[key]; }
            set { _settings[key] = value; }
        }

        public bool Contains(string key)
        {
            return _settings.ContainsKey(key);
        }

        /// <summary>Writes every setting to the store as its type's name and its value in JSON.</summary>
        public void Save()
        {
            var entries = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> setting in _settings)
            {
                Type type = setting.Value == null ? typeof(object) : setting.Value.GetType();
                entries[setting.Key] = new[] { type.AssemblyQualifiedName, JsonSerializer.Serialize(setting.Value, type) };
            }
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (Stream stream = store.CreateFile(FileName))
            {
                JsonSerializer.Serialize(stream, entries);
            }
        }

        private static IsolatedStorageSettings Load()
        {
            var settings = new IsolatedStorageSettings();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (store.FileExists(FileName))
                {
                    using (Stream stream = store.OpenFile(FileName, FileMode.Open))
                    {
                        foreach (KeyValuePair<string, string[]> entry in
                                 JsonSerializer.Deserialize<Dictionary<string, string[]>>(stream))
                        {
                            settings[entry.Key] = JsonSerializer.Deserialize(entry.Value[1], Type.GetType(entry.Value[0], true));
                        }
                    }
                }
            }
            return settings;
        }
    }
}
