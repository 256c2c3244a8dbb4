/*
 * Normalises license keys and validates them, returning the license validator's ValidationResult.
 */
using taldario.LicenseValidator.Interface.Tools;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface ILicenseKeySyntaxChecker
    {
        string NormalizeLicenseKey(string key);
        ValidationResult ValidateLicenseKey(string s);
    }
}
