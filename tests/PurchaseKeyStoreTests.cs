/*
 * Checks that keys added to PurchaseKeyStore are written to PlayerPrefs at once and are still
 * found after the store's private static Load runs again, and that empty or null keys leave the
 * saved value unchanged. Saved reads that value under the key returned by StringTable.GetString98.
 */
using System;
using System.Reflection;
using App.Text;
using SDK_IAP;
using UnityEngine;
using Xunit;

namespace SDK_IAP.Tests
{
    public class PurchaseKeyStoreTests
    {
        /// <summary>Reads the keys back from PlayerPrefs, as a new session of the game would.</summary>
        internal static void Reload() =>
            typeof(PurchaseKeyStore).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        private static string Saved() => PlayerPrefs.GetString(StringTable.GetString98(), null);

        [Fact]
        public void AddedKeysAreSavedAndSurviveAReload()
        {
            // Fresh 32-digit GUIDs keep keys left in the shared static store by other tests from
            // satisfying these checks.
            string first = Guid.NewGuid().ToString("N");
            string second = Guid.NewGuid().ToString("N");
            PurchaseKeyStore.AddKeyIfMissingA(first);
            PurchaseKeyStore.AddKeyIfMissingA(second);
            // The key must already be in PlayerPrefs before any reload.
            Assert.Contains(first, Saved());

            Reload();

            Assert.True(PurchaseKeyStore.ContainsKeyJ(first));
            Assert.True(PurchaseKeyStore.ContainsKeyJ(second));
        }

        [Fact]
        public void EmptyKeysAreIgnored()
        {
            // A non-empty key first gives Saved a value to compare against.
            PurchaseKeyStore.AddKeyIfMissingA(Guid.NewGuid().ToString("N"));
            string before = Saved();
            PurchaseKeyStore.AddKeyIfMissingA("");
            PurchaseKeyStore.AddKeyIfMissingA(null);
            Assert.Equal(before, Saved());
            Assert.False(PurchaseKeyStore.ContainsKeyJ(""));
        }
    }
}
