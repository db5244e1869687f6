/*
 * Declares two enums of numbered levels, a static class of integer size and count limits and a
 * static class of two string constants, with no logic of its own.
 */
using App.Access;
using App.Settings;

namespace App.Access
{
    /// <summary>
    /// Zero maps to None, which is also the default of an unset AccessLevel field.
    /// </summary>
    internal enum AccessLevel
    {
        None = 0,
        Primary = 1,
        Secondary = 2,
    }
}

namespace App.Settings
{
    internal enum Level
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
    }

    /// <summary>
    /// StandardFlag and ExtendedFlag both equal 1, so code comparing against either name matches
    /// the other.
    /// </summary>
    internal static class Limits
    {
        public const int StandardFlag = 1;

        public const int MaxSize = 200;
        public const int ExtendedFlag = 1;
        public const int MaxLimit = 1000;
        public const int KeySizeBytes = 8;
        public const int BufferSize = 400;
        public const int SaltSize = 18;
        public const int BlockSize = 400;
        public const int RetryCount = 2;
        public const int TimeoutSeconds = 80;
    }

    internal static class SecretKeys
    {
        internal const string SealedPayload = "SEALED_PAYLOAD_PLACEHOLDER";

        internal const string WrappedKeyBlob = "WRAPPED_KEY_BLOB_PLACEHOLDER";
    }

}
