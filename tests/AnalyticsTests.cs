/*
 * Checks the events Analytics hands to its OnTrackEvent hook. The constructor points the hook at a
 * list, so each test reads back the id and argument map of every event in order, and Dispose
 * clears the hook so no handler is left for later tests. Expected keys and values come from
 * StringTable, so these tests follow any change made there.
 */
using System;
using System.Collections.Generic;
using App.Text;
using SDK_IAP;
using Xunit;

namespace SDK_IAP.Tests
{
    public class AnalyticsTests : IDisposable
    {
        private readonly List<(string id, Dictionary<string, string> args)> events = new List<(string, Dictionary<string, string>)>();

        public AnalyticsTests()
        {
            Analytics.OnTrackEvent = (id, args) => events.Add((id, args));
        }

        public void Dispose() => Analytics.OnTrackEvent = null;

        [Fact]
        public void PurchaseSuccessCarriesEveryEntry()
        {
            // The price 0.99 is passed but not asserted; the quantity 2 must arrive as the text
            // "2", and the product id under two keys.
            Analytics.TrackIAPPurchase("coins", true, 0.99, "EUR", 2, null, "order-1");
            var (id, args) = Assert.Single(events);
            Assert.Equal(StringTable.GetString32(), id);
            Assert.Equal("coins", args[StringTable.GetString22()]);
            Assert.Equal("EUR", args[StringTable.GetString24()]);
            Assert.Equal("2", args[StringTable.GetString25()]);
            Assert.Equal("coins", args[StringTable.GetString26()]);
            Assert.Equal("order-1", args[StringTable.GetString27()]);
            Assert.Equal(StringTable.GetString28(), args[StringTable.GetString29()]);
            Assert.Equal(StringTable.GetString31(), args[StringTable.GetString30()]);
        }

        [Fact]
        public void FailureInitAndRestoreEvents()
        {
            Analytics.TrackIAPPurchase("coins", false, failReason: "declined");
            // No failure reason is given here, so the tests expect StringTable's getter 34 as the
            // reason.
            Analytics.TrackIAPPurchase("gems", false);
            Analytics.TrackIAPInit(false);
            Analytics.TrackIAPRestore("noads", true);

            Assert.Equal(StringTable.GetString36(), events[0].id);
            Assert.Equal("declined", events[0].args[StringTable.GetString33()]);
            Assert.Equal(StringTable.GetString35(), events[0].args[StringTable.GetString30()]);
            Assert.Equal(StringTable.GetString34(), events[1].args[StringTable.GetString33()]);
            Assert.Equal(StringTable.GetString97(), events[2].id);
            Assert.Equal(StringTable.GetString35(), events[2].args[StringTable.GetString96()]);
            Assert.Equal(StringTable.GetString37(), events[3].id);
            Assert.Equal("noads", events[3].args[StringTable.GetString22()]);
            Assert.Equal(StringTable.GetString31(), events[3].args[StringTable.GetString30()]);
        }

        [Fact]
        public void TrackWithNoEntriesPassesThemOn()
        {
            // A null argument map reaches the hook as null, not as an empty map.
            Analytics.Track("opened", null);
            var (id, args) = Assert.Single(events);
            Assert.Equal("opened", id);
            Assert.Null(args);
        }
    }
}
