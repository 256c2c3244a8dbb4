/*
 * Supplies license checkers and user-facing status texts. The builder returns a fresh
 * LicenseChecker on each call, and the status helper maps results to fixed English sentences.
 */
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Tools;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface ILicenseCheckerBuilder
    {
        ILicenseChecker BuildLicenseChecker();
    }

    public class EmptyLicenseCheckerBuilder : ILicenseCheckerBuilder
    {
        public ILicenseChecker BuildLicenseChecker() => new LicenseChecker();
    }

    public interface ILicenseStatusHelper
    {
        string GetStatusText(ValidationResult result);
    }

    public class LicenseStatusHelper : ILicenseStatusHelper
    {
        public string GetStatusText(ValidationResult result)
        {
            switch (result)
            {
                case ValidationResult.Valid:
                    return "The license is valid.";
                case ValidationResult.InvalidLicenseKeySyntax:
                    return "The license key is not valid. Please check your input.";
                // Every result other than Valid and InvalidLicenseKeySyntax shares this generic
                // text.
                default:
                    return "The license could not be activated.";
            }
        }
    }
}
