// Stand-in for the taldario.LicenseValidator library and its licence server. The server cannot be
// reached from here, so every online and offline activation is refused, always.
using System;
using System.Text;
using taldario.LicenseValidator.Interface.Tools;

namespace taldario.LicenseValidator.Interface.Tools
{
    public enum ValidationResult
    {
        Valid,
        InvalidLicenseKeySyntax,
        ActivationRefused
    }
}

namespace taldario.LicenseValidator.Interface
{
    public interface ILicenseChecker
    {
        ValidationResult ActivateOnline(string licenseKey);
        string GetOfflineActivationRequest(string licenseKey);
        ValidationResult ActivateOffline(string licenseKey, string activationAnswer);
    }

    public class LicenseChecker : ILicenseChecker
    {
        public ValidationResult ActivateOnline(string licenseKey) => ValidationResult.ActivationRefused;

        public string GetOfflineActivationRequest(string licenseKey) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes(licenseKey + "|" + Environment.MachineName));

        public ValidationResult ActivateOffline(string licenseKey, string activationAnswer) => ValidationResult.ActivationRefused;
    }
}
