/*
 * Keeps a set of non-empty string keys in memory and mirrors it into Unity PlayerPrefs under the
 * name held in PrefsKey. The static constructor fills the set from PlayerPrefs the first time the
 * class is touched, so every public method works on the loaded data. Each AddKeyIfMissing variant
 * adds a new key and at once rewrites and flushes the whole stored value. The ContainsKey variants
 * only read the in-memory set.
 */
using System.Collections.Generic;

using App.Text;

using UnityEngine;

namespace SDK_IAP
{
    public static class PurchaseKeyStore
    {
        /// <summary>
        /// Holds the working copy of the stored keys. It uses the default string comparer, so
        /// lookups are ordinal and case-sensitive: "Abc" and "abc" are two different keys.
        /// </summary>
        private static HashSet<string> keys = new HashSet<string>();

        /// <summary>
        /// Static field initializers run before the static constructor body, so PrefsKey is already
        /// set when Load runs.
        /// </summary>
        private static readonly string PrefsKey = StringTable.GetString98();

        /// <summary>
        /// Save writes the whole set on every call, not just the new key, so its cost grows with
        /// the number of keys. The joined order follows HashSet enumeration. PlayerPrefs.Save then
        /// flushes the value to storage.
        /// </summary>
        private static void Save()
        {
            PlayerPrefs.SetString(PrefsKey, string.Join(StringTable.GetString99(), keys));
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Null and empty keys are ignored. A key already in the set skips Save, so adding "a"
        /// twice writes to PlayerPrefs only once.
        /// </summary>
        public static void AddKeyIfMissingA(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static void AddKeyIfMissingB(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static void AddKeyIfMissingC(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        /// <summary>
        /// Load clears the set first so it holds only what is stored. If no value is stored it
        /// falls back to the GetString28 text, and a null or empty result leaves the set empty. The
        /// stored text is split on '|' and empty pieces are skipped, so "a||b" gives {a, b}, and
        /// repeated pieces collapse into one entry.
        /// </summary>
        private static void Load()
        {
            keys.Clear();
            string stored = PlayerPrefs.GetString(PrefsKey, StringTable.GetString28());
            if (string.IsNullOrEmpty(stored))
            {
                return;
            }
            foreach (string key in stored.Split('|'))
            {
                if (!string.IsNullOrEmpty(key))
                {
                    keys.Add(key);
                }
            }
        }

        public static void AddKeyIfMissingD(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        /// <summary>
        /// HashSet.Contains accepts null. Since the add methods never insert null or empty keys,
        /// this returns false for both.
        /// </summary>
        public static bool ContainsKeyA(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyB(string key)
        {
            return keys.Contains(key);
        }

        public static void AddKeyIfMissingE(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static void AddKeyIfMissingF(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static bool ContainsKeyC(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyD(string key)
        {
            return keys.Contains(key);
        }

        public static void AddKeyIfMissingG(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static bool ContainsKeyE(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyF(string key)
        {
            return keys.Contains(key);
        }

        public static void AddKeyIfMissingH(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static bool ContainsKeyG(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyH(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyI(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyJ(string key)
        {
            return keys.Contains(key);
        }

        public static bool ContainsKeyK(string key)
        {
            return keys.Contains(key);
        }

        public static void AddKeyIfMissingI(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static void AddKeyIfMissingJ(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static void AddKeyIfMissingK(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        public static void AddKeyIfMissingL(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        /// <summary>
        /// The runtime calls the static constructor once, before the first member access, so no
        /// caller needs to call Load.
        /// </summary>
        static PurchaseKeyStore()
        {
            Load();
        }

        public static void AddKeyIfMissingM(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }

        /// <summary>
        /// Follows the same rule as AddKeyIfMissingA: only a new, non-empty key triggers Save.
        /// </summary>
        public static void AddKeyIfMissingN(string key)
        {
            if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
            {
                keys.Add(key);
                Save();
            }
        }
    }
}
