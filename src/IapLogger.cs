/*
 * Static logging helpers that route messages to Unity's Debug console with a prefix taken from
 * StringTable. Every error method writes through Debug.LogError no matter what LogEnabled holds.
 * Info and warning methods go through LogIfEnabled, so LogEnabled silences them. Each "Formatted"
 * variant builds its text with String.Format and then hands it to the matching plain error, info
 * or warning method, so it picks up the same gating and prefix.
 */
using System;

using App.Text;

using Debug = UnityEngine.Debug;

namespace SDK_IAP
{
	public static class IapLogger
	{
		/// <summary>
		/// LogEnabled is read on every info or warning call, so changing it affects the next
		/// message at once; error methods never read it.
		/// </summary>
		public static bool LogEnabled = true;

		/// <summary>
		/// Skips LogIfEnabled on purpose, so errors still reach the console when LogEnabled is
		/// false.
		/// </summary>
		public static void LogError(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		/// <summary>
		/// String.Format throws a FormatException when the format names an index with no matching
		/// argument, for example "{1}" with one argument, so a bad format string fails here before
		/// any logging.
		/// </summary>
		public static void LogErrorFormatted(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		/// <summary>
		/// Formatting happens even when LogEnabled is false, and the text is then dropped by
		/// LogInfo; expensive arguments are still evaluated.
		/// </summary>
		public static void LogFormatted(string format, params object[] args)
		{
			LogInfo(String.Format(format, args));
		}

		public static void LogErrorFormattedB(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogErrorFormattedC(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogErrorB(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		/// <summary>
		/// Goes through LogWarning, so the text is formatted even when LogEnabled is false and is
		/// then dropped there.
		/// </summary>
		public static void LogWarningFormatted(string format, params object[] args)
		{
			LogWarning(String.Format(format, args));
		}

		/// <summary>
		/// Info messages use Debug.Log and are dropped while LogEnabled is false.
		/// </summary>
		public static void LogInfo(string message)
		{
			LogIfEnabled(Debug.Log, message);
		}

		public static void LogErrorC(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogWarningFormattedB(string format, params object[] args)
		{
			LogWarning(String.Format(format, args));
		}

		public static void LogInfoB(string message)
		{
			LogIfEnabled(Debug.Log, message);
		}

		public static void LogErrorD(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogFormattedB(string format, params object[] args)
		{
			LogInfo(String.Format(format, args));
		}

		/// <summary>
		/// LogIfEnabled is the only place LogEnabled is checked. The flag is tested before
		/// AddPrefix runs, so a disabled logger does not build the prefixed string. The log
		/// delegate is Debug.Log or Debug.LogWarning, as chosen by the caller.
		/// </summary>
		private static void LogIfEnabled(Action<string> log, string message)
		{
			if (LogEnabled)
			{
				log.Invoke(AddPrefix(message));
			}
		}

		public static void LogInfoC(string message)
		{
			LogIfEnabled(Debug.Log, message);
		}

		/// <summary>
		/// Same gating as LogWarning: nothing is written while LogEnabled is false.
		/// </summary>
		public static void LogWarningB(string message)
		{
			LogIfEnabled(Debug.LogWarning, message);
		}

		public static void LogErrorE(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogErrorFormattedD(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogErrorFormattedE(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogFormattedC(string format, params object[] args)
		{
			LogInfo(String.Format(format, args));
		}

		public static void LogErrorFormattedF(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogErrorG(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogWarningFormattedC(string format, params object[] args)
		{
			LogWarning(String.Format(format, args));
		}

		public static void LogErrorFormattedG(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogWarningC(string message)
		{
			LogIfEnabled(Debug.LogWarning, message);
		}

		public static void LogErrorH(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogErrorFormattedH(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogWarningD(string message)
		{
			LogIfEnabled(Debug.LogWarning, message);
		}

		public static void LogErrorI(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogFormattedD(string format, params object[] args)
		{
			LogInfo(String.Format(format, args));
		}

		/// <summary>
		/// Warnings use Debug.LogWarning and, unlike errors, obey LogEnabled.
		/// </summary>
		public static void LogWarning(string message)
		{
			LogIfEnabled(Debug.LogWarning, message);
		}

		public static void LogInfoD(string message)
		{
			LogIfEnabled(Debug.Log, message);
		}

		public static void LogErrorFormattedI(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogErrorJ(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogErrorFormattedJ(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogErrorFormattedK(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogWarningFormattedD(string format, params object[] args)
		{
			LogWarning(String.Format(format, args));
		}

		public static void LogErrorK(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogFormattedE(string format, params object[] args)
		{
			LogInfo(String.Format(format, args));
		}

		public static void LogErrorL(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogErrorFormattedL(string format, params object[] args)
		{
			LogError(String.Format(format, args));
		}

		public static void LogFormattedF(string format, params object[] args)
		{
			LogInfo(String.Format(format, args));
		}

		public static void LogErrorM(string message)
		{
			Debug.LogError(AddPrefix(message));
		}

		public static void LogWarningF(string message)
		{
			LogIfEnabled(Debug.LogWarning, message);
		}

		public static void LogInfoE(string message)
		{
			LogIfEnabled(Debug.Log, message);
		}

		/// <summary>
		/// AddPrefix handles null and empty input in its own branch. A non-empty message returns
		/// the GetString105 text followed by the message. A null or empty message returns only the
		/// GetString106 text, so nothing is concatenated with null and a blank call still logs a
		/// line.
		/// </summary>
		private static string AddPrefix(string message)
		{
			if (!String.IsNullOrEmpty(message))
			{
				return StringTable.GetString105() + message;
			}
			return StringTable.GetString106();
		}
	}
}
