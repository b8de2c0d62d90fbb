// Stand-in for the SmartLocalization asset's LanguageManager: ChangeLanguage loads that language's
// table (key, a tab, the text) shipped in src/Resources/Localization as <code>.txt; GetTextValue
// reads it. A code with no table keeps the current language and logs a warning.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;
        readonly Dictionary<string, string> table = new Dictionary<string, string>();

        public static LanguageManager Instance => instance ?? (instance = new LanguageManager());

        string loaded;

        LanguageManager() { ChangeLanguage("en"); }

        public void ChangeLanguage(string languageCode)
        {
            var stream = typeof(LanguageManager).Assembly.GetManifestResourceStream("Localization." + languageCode + ".txt");
            if (stream == null)
            {
                Debug.LogWarning("SmartLocalization: no language table for " + languageCode + "; keeping " + loaded);
                return;
            }
            table.Clear();
            using (var reader = new StreamReader(stream))
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) table[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            loaded = languageCode;
        }

        public string GetTextValue(string key) => table.TryGetValue(key, out var text) ? text : null;
    }
}
