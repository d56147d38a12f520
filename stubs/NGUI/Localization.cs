// Stand-in for NGUI's Localization: reads the resource text "Localization" (Localization.txt),
// one "key,value" a line, and gives the key itself where there is no entry.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    private static Dictionary<string, string> _entries;

    public static string Get(string key)
    {
        string value;
        if (key != null && Entries.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }

    public static bool Exists(string key)
    {
        return key != null && Entries.ContainsKey(key);
    }

    private static Dictionary<string, string> Entries
    {
        get
        {
            if (_entries != null)
            {
                return _entries;
            }
            Dictionary<string, string> entries = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>("Localization");
            string content = asset != null ? asset.text : null;
            if (content == null)
            {
                // Not cached: the resources may not be in place yet.
                return entries;
            }
            foreach (string rawLine in content.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                int comma = line.IndexOf(',');
                if (line.Trim().Length == 0 || comma < 0)
                {
                    continue;
                }
                entries[line.Substring(0, comma)] = line.Substring(comma + 1);
            }
            _entries = entries;
            return _entries;
        }
    }
}
