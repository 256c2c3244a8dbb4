/*
 * Cleans up license keys and checks their format; whether a key is genuine is not tested here.
 */
using System.Linq;
using System.Text.RegularExpressions;
using taldario.LicenseValidator.Interface.Tools;

namespace taldario.PDFCreator.Setup.GUI
{
    public class LicenseKeySyntaxChecker : ILicenseKeySyntaxChecker
    {
        /// <summary>
        /// Six groups of five uppercase letters or digits joined by hyphens, 35 characters in all.
        /// </summary>
        private static readonly Regex KeyPattern = new Regex("^([A-Z0-9]{5}-){5}[A-Z0-9]{5}$");

        public string NormalizeLicenseKey(string key)
        {
            // Null becomes empty, letters are uppercased and all whitespace is removed, so " ab
            // cde-..." turns into "ABCDE-...". Hyphens are not added, so a key typed without them
            // still fails validation.
            return new string((key ?? "").Trim().ToUpperInvariant().Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        public ValidationResult ValidateLicenseKey(string s)
        {
            return KeyPattern.IsMatch(s ?? "") ? ValidationResult.Valid : ValidationResult.InvalidLicenseKeySyntax;
        }
    }
}
