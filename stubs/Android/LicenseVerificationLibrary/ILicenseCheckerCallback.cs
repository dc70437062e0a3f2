// Stand-in for LicenseVerificationLibrary.ILicenseCheckerCallback (the app's fork of the Xamarin port of Google LVL):
// what the licence checker calls back. The licence server stand-in never allows: there is no licence server here.
using LicenseVerificationLibrary.Policy;

namespace LicenseVerificationLibrary
{
    public interface ILicenseCheckerCallback
    {
        void Allow(PolicyServerResponse reason);

        void DontAllow(PolicyServerResponse reason);

        void ApplicationError(string errorCode);
    }
}
