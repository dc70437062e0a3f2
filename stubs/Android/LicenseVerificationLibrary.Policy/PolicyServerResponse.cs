// Stand-in for LicenseVerificationLibrary.Policy.PolicyServerResponse (the app's fork of Google LVL): the licence server's answer.
namespace LicenseVerificationLibrary.Policy
{
    public enum PolicyServerResponse
    {
        NumberOfUserReached
    }
}
