/*
 * Builds string-keyed payloads for in-app purchase events (init, purchase success or failure,
 * restore) and sends each through Track, which logs the event and then passes it to whatever
 * handler is stored in OnTrackEvent. Payload keys and fixed values all come from StringTable
 * getters. The only shared state is that static callback.
 */
using System;
using System.Collections.Generic;
using App.Text;

namespace SDK_IAP
{
    [OPS.Obfuscator.Attribute.DoNotObfuscateClassAttribute]
    public static class Analytics
    {
        /// <summary>
        /// Null until a handler is assigned; while null, events are only logged.
        /// </summary>
        public static Action<string, Dictionary<string, string>> OnTrackEvent;

        public static void TrackIAPPurchase(string productId, bool success, double amount = 0, string currency = "USD", int quantity = 1, string contentId = null, string orderId = null, string receiptId = null, string failReason = null)
        {
            if (success)
            {
                // Success and failure payloads share the product-id and status keys but carry
                // different status values and event ids.
                Dictionary<string, string> payload = new Dictionary<string, string>();
                payload.Add(StringTable.GetString22(), productId);
                // double.ToString() uses the current culture, so 0.99 may be sent as "0,99".
                payload.Add(StringTable.GetString23(), amount.ToString());
                payload.Add(StringTable.GetString24(), currency);
                payload.Add(StringTable.GetString25(), quantity.ToString());
                // A missing contentId falls back to productId; a missing orderId or receiptId
                // falls back to one fixed StringTable value.
                payload.Add(StringTable.GetString26(), contentId ?? productId);
                payload.Add(StringTable.GetString27(), orderId ?? StringTable.GetString28());
                payload.Add(StringTable.GetString29(), receiptId ?? StringTable.GetString28());
                payload.Add(StringTable.GetString30(), StringTable.GetString31());
                Track(StringTable.GetString32(), payload);
            }
            else
            {
                Dictionary<string, string> payload = new Dictionary<string, string>();
                payload.Add(StringTable.GetString22(), productId);
                payload.Add(StringTable.GetString33(), failReason ?? StringTable.GetString34());
                payload.Add(StringTable.GetString30(), StringTable.GetString35());
                Track(StringTable.GetString36(), payload);
            }
        }

        public static void Track(string eventId, Dictionary<string, string> args)
        {
            if (args == null || args.Count == 0)
                IapLogger.LogInfo(StringTable.GetString71() + eventId);
            else
                IapLogger.LogInfo(StringTable.GetString71() + eventId + StringTable.GetString72() + string.Join(StringTable.GetString72(), args));
            // args is passed on unchanged, so a handler can receive null or an empty dictionary
            // from outside callers.
            OnTrackEvent?.Invoke(eventId, args);
        }

        public static void TrackIAPInit(bool success)
        {
            Dictionary<string, string> payload = new Dictionary<string, string>();
            // Uses the same two status values as the purchase success and failure payloads.
            payload.Add(StringTable.GetString96(), success ? StringTable.GetString31() : StringTable.GetString35());
            Track(StringTable.GetString97(), payload);
        }

        public static void TrackIAPRestore(string productId, bool restored)
        {
            Dictionary<string, string> payload = new Dictionary<string, string>();
            payload.Add(StringTable.GetString22(), productId);
            payload.Add(StringTable.GetString30(), restored ? StringTable.GetString31() : StringTable.GetString35());
            Track(StringTable.GetString37(), payload);
        }

        public static void Init()
        {
            IapLogger.LogInfo(StringTable.GetString73());
        }
    }
}
