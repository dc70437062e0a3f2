// Stand-in for LicenseVerificationLibrary.Policy.PolicyExtensions (the app's fork of Google LVL): time helper of the licence policy.
using System;

namespace LicenseVerificationLibrary.Policy
{
    public static class PolicyExtensions
    {
        /// <summary>Milliseconds since 1970-01-01 UTC (Java's System.currentTimeMillis).</summary>
        public static long GetCurrentMilliseconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
