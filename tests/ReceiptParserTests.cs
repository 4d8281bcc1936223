/*
 * Tests SubscriptionReceiptParser.ParseReceiptTenth on receipts built here. Each receipt has
 * Store, TransactionID and a Payload object assembled from raw fields whose keys come from
 * StringTable. The tests cover an expiry in milliseconds before or after now, an expiry given as a
 * quoted string, the auto-renew decision when no expiry is present, a json and signature wrapper,
 * and empty or non-JSON input. All tests run one at a time because the classes under test keep
 * static state.
 */
using System;
using System.Text.Json;
using App.Text;
using SDK_IAP;
using Xunit;

// IAPManager, PurchaseKeyStore, the logger and the purchasing stand-in are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDK_IAP.Tests
{
    public class ReceiptParserTests
    {
        /// <summary>
        /// Payload is a string, so the payload JSON is embedded as an escaped JSON string, not as a
        /// nested object.
        /// </summary>
        internal static string Receipt(string payload) =>
            JsonSerializer.Serialize(new { Store = "GooglePlay", TransactionID = "t1", Payload = payload });

        /// <summary>
        /// The value is not quoted, so string values must bring their own quotes: Field("a", 5)
        /// gives "a":5.
        /// </summary>
        internal static string Field(string key, object value) => "\"" + key + "\":" + value;

        /// <summary>
        /// Negative days give a timestamp in the past.
        /// </summary>
        private static long InDays(int days) => DateTimeOffset.UtcNow.AddDays(days).ToUnixTimeMilliseconds();

        private static SubscriptionInfoLite Parse(params string[] fields) =>
            SubscriptionReceiptParser.ParseReceiptTenth("vip", Receipt("{" + string.Join(",", fields) + "}"));

        [Fact]
        public void ExpiryAheadIsSubscribedAndBehindIsExpired()
        {
            long ahead = InDays(30);
            SubscriptionInfoLite active = Parse(Field(StringTable.GetString150(), ahead));
            Assert.True(active.isSubscribed);
            Assert.False(active.isExpired);
            // The parsed expiry must match the timestamp to the millisecond, as a UTC DateTime.
            Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(ahead).UtcDateTime, active.expireDate);

            SubscriptionInfoLite lapsed = Parse(Field(StringTable.GetString150(), InDays(-1)));
            Assert.False(lapsed.isSubscribed);
            Assert.True(lapsed.isExpired);
        }

        [Fact]
        public void AlternativeExpiryFieldIsRead()
        {
            // Here the timestamp arrives as a JSON string rather than a number.
            SubscriptionInfoLite info = Parse(Field(StringTable.GetString151(), "\"" + InDays(5) + "\""));
            Assert.True(info.isSubscribed);
        }

        [Fact]
        public void WithoutExpiryAutoRenewingDecides()
        {
            string renewing = Field(StringTable.GetString149(), "true");
            string marker = Field(StringTable.GetString152(), 1);
            // With the marker at 1 and the GetString153 field at 0, auto-renew true counts as
            // subscribed.
            SubscriptionInfoLite renewed = Parse(renewing, marker, Field(StringTable.GetString153(), 0));
            Assert.True(renewed.isAutoRenewing);
            Assert.True(renewed.isSubscribed);
            Assert.True(Parse(Field(StringTable.GetString149(), "false"), marker).isExpired);
            // A GetString153 value of 2 gives expired even when auto-renew is true.
            Assert.True(Parse(renewing, marker, Field(StringTable.GetString153(), 2)).isExpired);
            // Without the marker field nothing is decided.
            SubscriptionInfoLite undecided = Parse(renewing);
            Assert.False(undecided.isSubscribed);
            Assert.False(undecided.isExpired);
        }

        [Fact]
        public void WrappedJsonAndSignatureFormIsUnwrapped()
        {
            string inner = "{" + Field(StringTable.GetString150(), InDays(3)) + "}";
            // The payload is itself an object whose json property holds the real fields as a
            // string.
            string wrapped = JsonSerializer.Serialize(new { json = inner, signature = "sig" });
            Assert.True(SubscriptionReceiptParser.ParseReceiptTenth("vip", Receipt(wrapped)).isSubscribed);
        }

        [Fact]
        public void EmptyOrBrokenReceiptIsNotSubscribed()
        {
            // Even empty input keeps the product id and is reported as expired.
            SubscriptionInfoLite empty = SubscriptionReceiptParser.ParseReceiptTenth("vip", "");
            Assert.Equal("vip", empty.productId);
            Assert.False(empty.isSubscribed);
            Assert.True(empty.isExpired);

            // For text that is not JSON, only the product id and the not-subscribed result are
            // checked.
            SubscriptionInfoLite broken = SubscriptionReceiptParser.ParseReceiptTenth("vip", "not json");
            Assert.Equal("vip", broken.productId);
            Assert.False(broken.isSubscribed);
        }
    }
}
