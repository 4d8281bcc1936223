/*
 * Wraps string.IsNullOrEmpty negated, so null and empty both return false.
 */
namespace SDK_IAP
{
    public static class StringChecks
    {
        // string.IsNullOrEmpty 변형
        public static bool IsNotNullOrEmpty(string value) => !string.IsNullOrEmpty(value);
    }
}
