/*
 * Turns a raw store receipt string into a SubscriptionInfoLite by pulling a few values out of its
 * JSON payload with small text scanners rather than a full JSON parser. Every public ParseReceipt
 * method runs the same steps. It unwraps the receipt into ReceiptWrapper with JsonUtility and may
 * unwrap a nested GooglePayloadWrapper. It then reads an auto-renew flag through ReadBool and
 * tries two timestamp keys through ReadLong and FromUnixMilliseconds. Last comes a branch on a
 * plain number, and the first branch that matches returns. The methods differ only in which
 * StringTable getters supply their markers, keys and log prefix. No state is kept between calls,
 * and each exception is logged, never rethrown.
 */
using UnityEngine;
using System;
using App.Text;

namespace SDK_IAP
{
  /// <summary>
  /// Holds no fields, so the parse methods do not depend on each other and can be called in any
  /// order; each call builds and returns its own SubscriptionInfoLite, and productId on that result
  /// is always the id passed in.
  /// </summary>
  [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of the global Namespace obfuscation settings.")]
  [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of the global Namespace obfuscation settings.")]
  public static class SubscriptionReceiptParser
  {
    /// <summary>
    /// Takes its marker strings, keys and log prefix from the StringTable getters numbered 175,
    /// 176, 177, 178, 179, 180, 181, 183 and 184; no other public method in this class passes these
    /// getters, so its result can differ from theirs for the same receipt text.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptFirst (string productId, string receipt)
    {
      // Fields that no step below assigns keep whatever SubscriptionInfoLite's own initialisation
      // gives them, and that includes expireDate on every path except the two timestamp branches.
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      // Set before any check, so even the empty-receipt return and the exception path hand back
      // the caller's product id.
      subscriptionInfoLite.productId = productId;
      // Only this path marks the result explicitly as not subscribed and expired. The later early
      // returns inside the try block leave isSubscribed and isExpired untouched, so an empty
      // receipt and a receipt with an empty Payload give different flags.
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      // Everything from JSON parsing to date conversion runs inside this try. Malformed receipt
      // JSON, which makes JsonUtility throw, or a timestamp outside DateTimeOffset's range ends in
      // the catch below, and the partly filled result is still returned.
      try
      {
        // JsonUtility fills ReceiptWrapper by matching JSON names to its public fields. Only
        // Payload is read afterwards.
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        // A receipt that parses but has no Payload returns with only productId set; the
        // subscription flags are not forced to false here.
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        // TrimStart is used only for this prefix test. The untrimmed Payload is what gets parsed
        // or scanned afterwards, so leading whitespace does not stop the nested unwrap from being
        // tried.
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString175 ()))
        {
          // Here Payload is itself JSON text. Its json field, when present, holds the inner
          // document that the scanners search instead of the outer text.
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          // Falls back to the outer Payload text when the nested json field is missing or empty,
          // so the key scanners always get a non-empty string on this path.
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        // Read before any branch and kept on every later path, including when a later step throws;
        // ReadBool gives false when the key or its value cannot be found.
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString176 ());
        // Both conditions are needed: the payload must contain the GetString177 text and ReadLong
        // must give a strictly positive number under the GetString178 key. A zero, negative,
        // missing or unparsable value falls through to the second branch. ReadLong runs again on
        // the next line over the same text and gives the same number.
        if (payloadJson.Contains (StringTable.GetString177 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString178 ()) > 0L)
        {
          // Example: a value of 1000 becomes 1970-01-01 00:00:01 UTC. A positive value beyond
          // DateTimeOffset's upper limit throws here, and the catch returns the result with only
          // productId and isAutoRenewing filled.
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString178 ()));
          subscriptionInfoLite.expireDate = date;
          // The comparison is strict and both sides are UTC, so a date equal to the current
          // instant still counts as not expired; the result also depends on the clock at call
          // time.
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          // On both timestamp branches isSubscribed is the exact negation of isExpired, so the two
          // flags cannot disagree there.
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          // Returning here means the second timestamp key is never consulted once the first gives
          // a positive value, even if the second would hold a later date.
          return subscriptionInfoLite;
        }
        // Second timestamp branch, reached only when the first was skipped. The rules are the
        // same, with GetString179 as the required text and GetString180 as the numeric key.
        if (payloadJson.Contains (StringTable.GetString179 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString180 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString180 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        // Last branch, and the only one with no date: expireDate is not set on it, and the outcome
        // rests on a number and the auto-renew flag read earlier.
        if (payloadJson.Contains (StringTable.GetString181 ()))
        {
          // The long is cast to int, which keeps only the low 32 bits in an unchecked context, so
          // 4294967296 counts as 0. A missing or unparsable key also gives 0. Example: value 0
          // with isAutoRenewing true gives subscribed and not expired; value 1, or 0 with
          // isAutoRenewing false, gives not subscribed and expired.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString183 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        // String concatenation calls the exception's ToString, so the log line carries its type,
        // message and stack trace. Nothing is rethrown, and callers see a failed parse only
        // through this log and the partly filled result.
        Debug.LogError (StringTable.GetString184 () + ex);
      }
      // Also reached when the payload contains none of the three branch markers: isSubscribed and
      // isExpired then keep their initial values while isAutoRenewing reflects the payload.
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Gives a DateTime of Kind Utc so it can be compared directly with DateTime.UtcNow.
    /// DateTimeOffset accepts only -62135596800000 to 253402300799999 milliseconds and throws
    /// ArgumentOutOfRangeException outside that range; callers pass only values already checked to
    /// be above zero.
    /// </summary>
    private static DateTime FromUnixMilliseconds (long milliseconds)
    {
      return DateTimeOffset.FromUnixTimeMilliseconds (milliseconds).UtcDateTime;
    }

    /// <summary>
    /// A tolerant text scan rather than a JSON parse. It first looks for the key wrapped in
    /// StringTable.GetString125 on both sides and then for the bare key, and it returns false
    /// whenever the key or the separator after it is missing.
    /// </summary>
    private static bool ReadBool (string json, string key)
    {
      int keyIndex = json.IndexOf (StringTable.GetString125 () + key + StringTable.GetString125 ());
      // The bare-key fallback takes the first occurrence anywhere in the text, which may be part
      // of a longer key or of a value.
      if (keyIndex < 0)
        keyIndex = json.IndexOf (key);
      if (keyIndex < 0)
        return false;
      // The separator search starts at the key's own position, so the first GetString126 text
      // found at or after the key is treated as the start of its value.
      int colonIndex = json.IndexOf (StringTable.GetString126 (), keyIndex);
      if (colonIndex < 0)
        return false;
      // Only the plain space character is skipped; a tab or newline ends the scan at once. The
      // result is true only when the first non-space character is a lowercase 't', so true gives
      // true while True, a quoted value, a digit or a tab gives false.
      for (int index = colonIndex + 1; index < json.Length; ++index)
      {
        if (json[index] != ' ')
          return json[index] == 't';
      }
      // Reached when nothing but spaces follows the separator up to the end of the text.
      return false;
    }

    /// <summary>
    /// Uses StringTable getters 115 to 121, 123 and 124. ParseReceiptThird, ParseReceiptFifth,
    /// ParseReceiptEighth and ParseReceiptEleventh pass exactly these getters with identical code,
    /// so all five give equal results for equal input, apart from the clock reading at call time.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptSecond (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      // A null receipt goes through this check like an empty one, so null never reaches
      // JsonUtility.
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        // The GetString115 prefix decides whether Payload gets a second JsonUtility pass; when the
        // prefix is absent the Payload text is scanned as it stands.
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString115 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString116 ());
        // As in every method, a non-positive number under the timestamp key counts as absent, so
        // ReadLong's 0 for a missing key and a literal 0 in the payload are treated the same.
        if (payloadJson.Contains (StringTable.GetString117 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString119 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        // Neither timestamp branch matched if control gets here; expireDate keeps its initial
        // value whichever way this branch goes.
        if (payloadJson.Contains (StringTable.GetString121 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString123 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        // The prefix comes from GetString124, shared with the other methods of this group, so
        // their log lines cannot be told apart by prefix.
        Debug.LogError (StringTable.GetString124 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters and same steps as ParseReceiptSecond; changing one of these two without the
    /// other makes them give different results for the same receipt.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptThird (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        // Invalid receipt JSON throws inside JsonUtility and goes straight to the catch, leaving
        // the result with productId set and isAutoRenewing not yet read.
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString115 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString116 ());
        // ReadLong for the GetString118 key is evaluated twice on a match, once in this test and
        // once for the date; both calls scan the same unchanged text.
        if (payloadJson.Contains (StringTable.GetString117 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString119 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString121 ()))
        {
          // A negative value here is not 0 after the cast, so it takes the not-subscribed path.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString123 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString124 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Uses StringTable getters 130 to 136, 138 and 139. ParseReceiptSeventh, ParseReceiptNinth and
    /// ParseReceiptTwelfth pass these same getters with identical code.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptFourth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        // GetString130 plays the role of the unwrap prefix for this group; the nested json field
        // is used only when it is non-empty.
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString130 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString131 ());
        // The GetString132 text must appear somewhere in the payload, and a positive number must
        // be readable under the GetString133 key, before this group sets a date.
        if (payloadJson.Contains (StringTable.GetString132 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString134 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString136 ()))
        {
          // Example: with isAutoRenewing false the result is not subscribed and expired whatever
          // number is stored, because both conditions must hold.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString138 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions from FromUnixMilliseconds and JsonUtility both end here, and the log prefix
        // comes from GetString139.
        Debug.LogError (StringTable.GetString139 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Another member of the group that uses getters 115 to 124, and its body matches
    /// ParseReceiptSecond step for step.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptFifth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString115 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        // If a later date conversion throws, this flag has already been stored and is returned as
        // read, while the subscription flags are not.
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString116 ());
        if (payloadJson.Contains (StringTable.GetString117 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString119 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        // A payload with none of the GetString117, GetString119 or GetString121 texts leaves both
        // subscription flags at their initial values.
        if (payloadJson.Contains (StringTable.GetString121 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString123 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString124 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Returns 0 for a missing key, a missing separator, or value text that does not parse as a
    /// whole long. Callers rely on their &gt; 0L tests to treat 0 and negative numbers as absent.
    /// </summary>
    private static long ReadLong (string json, string key)
    {
      // The key lookup is the same as in ReadBool: the wrapped form is tried first, then the bare
      // key.
      int keyIndex = json.IndexOf (StringTable.GetString125 () + key + StringTable.GetString125 ());
      if (keyIndex < 0)
      {
        keyIndex = json.IndexOf (key);
        // Returns here only when neither the wrapped nor the bare key occurs anywhere in the text.
        if (keyIndex < 0)
          return 0;
      }
      int colonIndex = json.IndexOf (StringTable.GetString126 (), keyIndex);
      if (colonIndex < 0)
        return 0;
      int valueStart = colonIndex + 1;
      int valueEnd = -1;
      // The value runs from just after the separator to the first ',', '}' or ']'. Any of these
      // inside a string value also ends it there. Example: for text 1500} after the separator the
      // scanned slice is 1500.
      for (int index = valueStart; index < json.Length; ++index)
      {
        char ch = json[index];
        if (ch == ',' || ch == '}' || ch == ']')
        {
          valueEnd = index;
          break;
        }
      }
      // Without a closing character the slice runs to the end of the text.
      if (valueEnd < 0)
        valueEnd = json.Length;
      long result;
      // Each GetString125 occurrence in the slice is replaced with GetString28 and whitespace is
      // trimmed before parsing. On failure TryParse leaves result at 0 instead of throwing.
      // Example: 1.5, letters, or 9223372036854775808, which exceeds long.MaxValue, all give 0.
      long.TryParse (json.Substring (valueStart, valueEnd - valueStart).Replace (StringTable.GetString125 (), StringTable.GetString28 ()).Trim (), out result);
      return result;
    }

    /// <summary>
    /// Uses StringTable getters 148 to 154, and here the same getter serves as both required text
    /// and numeric key in each timestamp branch: 150 for the first, 151 for the second.
    /// ParseReceiptTenth, ParseReceiptThirteenth and ParseReceiptFourteenth pass the same getters.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptSixth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        // GetString148 is the unwrap prefix in this group.
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString148 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString149 ());
        // The Contains test and the ReadLong lookup use the same GetString150 text, so the
        // required-text check passes whenever ReadLong's lookup could find that key in either
        // form.
        if (payloadJson.Contains (StringTable.GetString150 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString151 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString152 ()))
        {
          // The final branch reads GetString153 for the number and needs GetString152 to be
          // present first.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString153 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        // Log prefix for this group comes from GetString154.
        Debug.LogError (StringTable.GetString154 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (130 to 139) and same body as ParseReceiptFourth.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptSeventh (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        // Fields other than json in the nested wrapper are parsed but not used by this method.
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString130 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString131 ());
        if (payloadJson.Contains (StringTable.GetString132 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        // Reached only when the first timestamp branch found no positive number, for example when
        // the GetString133 key holds 0.
        if (payloadJson.Contains (StringTable.GetString134 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString136 ()))
        {
          // With no number under GetString138 the cast value is 0, so an auto-renewing payload
          // that has the GetString136 text but lacks this key still counts as subscribed.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString138 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString139 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (115 to 124) and same body as ParseReceiptSecond.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptEighth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString115 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        // ReadBool sees only the chosen payloadJson, never the outer receipt fields.
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString116 ());
        if (payloadJson.Contains (StringTable.GetString117 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString119 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        // This branch sets both flags in every case, unlike the no-marker path, which leaves them
        // as initialised.
        if (payloadJson.Contains (StringTable.GetString121 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString123 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString124 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (130 to 139) and same body as ParseReceiptFourth.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptNinth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString130 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString131 ());
        // A date is stored only when the number is strictly positive, so a value of exactly 0
        // never produces an expireDate at the Unix epoch.
        if (payloadJson.Contains (StringTable.GetString132 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString134 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString136 ()))
        {
          // The cast value must be exactly 0; every other int, positive or negative, selects the
          // not-subscribed path.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString138 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString139 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (148 to 154) and same body as ParseReceiptSixth.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptTenth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString148 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString149 ());
        // ReadLong for GetString150 runs once in this test and once for the date, both over the
        // same text.
        if (payloadJson.Contains (StringTable.GetString150 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString151 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString152 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString153 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are logged with the GetString154 prefix and the partly filled result is returned.
        Debug.LogError (StringTable.GetString154 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (115 to 124) and same body as ParseReceiptSecond.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptEleventh (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString115 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString116 ());
        // First match wins: when both timestamp keys hold positive values, only this one decides
        // the result.
        if (payloadJson.Contains (StringTable.GetString117 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString118 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString119 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString120 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString121 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString123 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString124 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (130 to 139) and same body as ParseReceiptFourth.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptTwelfth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString130 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString131 ());
        // Example: a value one day before now yields isExpired true and isSubscribed false, with
        // expireDate still set to that past date.
        if (payloadJson.Contains (StringTable.GetString132 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString133 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString134 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString135 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString136 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString138 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString139 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (148 to 154) and same body as ParseReceiptSixth.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptThirteenth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString148 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString149 ());
        if (payloadJson.Contains (StringTable.GetString150 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        // Second branch uses GetString151 as both the required text and the numeric key.
        if (payloadJson.Contains (StringTable.GetString151 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString152 ()))
        {
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString153 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString154 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Same getters (148 to 154) and same body as ParseReceiptSixth.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptFourteenth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString148 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString149 ());
        if (payloadJson.Contains (StringTable.GetString150 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString150 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString151 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString151 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString152 ()))
        {
          // Example: a stored value of 4294967296 casts to 0, so with auto-renew on this path
          // returns subscribed.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString153 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.LogError (StringTable.GetString154 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Uses StringTable getters 155 to 161, 163 and 164. No other method in this class passes this
    /// set, so like ParseReceiptFirst its markers and keys stand alone.
    /// </summary>
    public static SubscriptionInfoLite ParseReceiptFifteenth (string productId, string receipt)
    {
      SubscriptionInfoLite subscriptionInfoLite = new SubscriptionInfoLite ();
      subscriptionInfoLite.productId = productId;
      if (string.IsNullOrEmpty (receipt))
      {
        subscriptionInfoLite.isSubscribed = false;
        subscriptionInfoLite.isExpired = true;
        return subscriptionInfoLite;
      }
      try
      {
        SubscriptionReceiptParser.ReceiptWrapper receiptWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.ReceiptWrapper> (receipt);
        if (receiptWrapper == null || string.IsNullOrEmpty (receiptWrapper.Payload))
          return subscriptionInfoLite;
        string payloadJson;
        // GetString155 is the unwrap prefix for this method alone.
        if (receiptWrapper.Payload.TrimStart ().StartsWith (StringTable.GetString155 ()))
        {
          SubscriptionReceiptParser.GooglePayloadWrapper googlePayloadWrapper = JsonUtility.FromJson<SubscriptionReceiptParser.GooglePayloadWrapper> (receiptWrapper.Payload);
          payloadJson = (googlePayloadWrapper == null || string.IsNullOrEmpty (googlePayloadWrapper.json) ? receiptWrapper.Payload : googlePayloadWrapper.json);
        }
        else
          payloadJson = receiptWrapper.Payload;
        if (string.IsNullOrEmpty (payloadJson))
          return subscriptionInfoLite;
        subscriptionInfoLite.isAutoRenewing = SubscriptionReceiptParser.ReadBool (payloadJson, StringTable.GetString156 ());
        // First timestamp branch here requires the GetString157 text and reads the GetString158
        // key.
        if (payloadJson.Contains (StringTable.GetString157 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString158 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString158 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString159 ()) && SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString160 ()) > 0L)
        {
          DateTime date = SubscriptionReceiptParser.FromUnixMilliseconds (SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString160 ()));
          subscriptionInfoLite.expireDate = date;
          subscriptionInfoLite.isExpired = DateTime.UtcNow > date;
          subscriptionInfoLite.isSubscribed = !subscriptionInfoLite.isExpired;
          return subscriptionInfoLite;
        }
        if (payloadJson.Contains (StringTable.GetString161 ()))
        {
          // Final branch reads GetString163 and requires the GetString161 text first.
          if ((int) SubscriptionReceiptParser.ReadLong (payloadJson, StringTable.GetString163 ()) == 0 && subscriptionInfoLite.isAutoRenewing)
          {
            subscriptionInfoLite.isSubscribed = true;
            subscriptionInfoLite.isExpired = false;
          }
          else
          {
            subscriptionInfoLite.isSubscribed = false;
            subscriptionInfoLite.isExpired = true;
          }
        }
      }
      catch (Exception ex)
      {
        // Log prefix comes from GetString164.
        Debug.LogError (StringTable.GetString164 () + ex);
      }
      return subscriptionInfoLite;
    }

    /// <summary>
    /// Shape of the outer receipt JSON for JsonUtility, which fills only public fields of a
    /// [Serializable] class. It is nested and private, so only this class's parse methods use it.
    /// </summary>
    [Serializable]
    [OPS.Obfuscator.Attribute.DoNotObfuscateClassAttribute]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of some type skipping settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Is a nested class and has no namespace.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of some type skipping settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of some type skipping settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Is a nested class and has no namespace.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of some type skipping settings.")]
    private class ReceiptWrapper
    {
      // Filled by JsonUtility when present, but not read anywhere in this class.
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      public string Store;
      // Filled by JsonUtility when present, but not read anywhere in this class.
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      public string TransactionID;
      // The only field the parse methods read. As a string field it takes a JSON string value, and
      // when it is null or empty the methods return early with only productId set.
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      public string Payload;
    }

    /// <summary>
    /// Shape parsed out of Payload when Payload begins with the method's prefix text; used only to
    /// reach the inner json text.
    /// </summary>
    [Serializable]
    [OPS.Obfuscator.Attribute.DoNotObfuscateClassAttribute]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of some type skipping settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Is a nested class and has no namespace.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of some type skipping settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Class: Because of some type skipping settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Is a nested class and has no namespace.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Namespace: Because of some type skipping settings.")]
    private class GooglePayloadWrapper
    {
      /// <summary>
      /// When non-empty, this replaces Payload as the text that ReadBool and ReadLong scan.
      /// </summary>
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      public string json;
      /// <summary>
      /// Filled by JsonUtility when present, but not read anywhere in this class.
      /// </summary>
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute ("Because of some type skipping settings.")]
      public string signature;
    }
  }
}
