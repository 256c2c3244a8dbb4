/*
 * Turns setup command-line arguments into settings on a UserInput that already holds defaults.
 * Evaluate builds a table from parameter name to a setter, splits each argument into a name and a
 * value, and runs the matching setter. Arguments are handled left to right, so a later one
 * overwrites what an earlier one set. License keys and install directories pass through the
 * injected checker and helper before they are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public class CommandLineHelper : ICommandLineHelper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ILicenseKeySyntaxChecker _licenseKeySyntaxChecker;
        private readonly IInstallDirectoryHelper _installDirectoryHelper;

        public CommandLineHelper(ILicenseKeySyntaxChecker licenseKeySyntaxChecker, IInstallDirectoryHelper installDirectoryHelper)
        {
            _licenseKeySyntaxChecker = licenseKeySyntaxChecker;
            _installDirectoryHelper = installDirectoryHelper;
        }

        public void Evaluate(UserInput userInput, string[] commandlineArgs)
        {
            // Keys are compared ignoring case, so the parameter constants must differ by more than
            // case, or building this table throws. Flag entries such as NoIcons, Silent and
            // VerySilent ignore their value, so "/SILENT=0" still turns silent mode on.
            var parameters = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase)
            {
                { CommandLineParameters.Lang, v => userInput.LanguageIso2LetterCode = v },
                { CommandLineParameters.PDFCreatorLicenseKey, v => userInput.LicenseKey = _licenseKeySyntaxChecker.NormalizeLicenseKey(v) },
                { CommandLineParameters.NoIcons, v => userInput.DesktopShortcutIsSelected = false },
                { CommandLineParameters.ProxyName, v => userInput.ProxySettings.ProxyAddress = v },
                { CommandLineParameters.ProxyUsername, v => userInput.ProxySettings.ProxyUsername = v },
                { CommandLineParameters.ProxyPassword, v => userInput.ProxySettings.ProxyPassword = v },
                { CommandLineParameters.Dir, v => userInput.InstallDirectory = _installDirectoryHelper.EnsurePDFCreatorFolder(v) },
                { CommandLineParameters.Silent, v => userInput.Silent = true },
                { CommandLineParameters.VerySilent, v => userInput.VerySilent = true },
                { CommandLineParameters.ServiceUsername, v => userInput.ServiceUsername = v },
                { CommandLineParameters.ServicePassword, v => userInput.ServicePassword = v },
                { CommandLineParameters.Components, v => SelectComponents(userInput, v.ToUpperInvariant().Split(',').Select(f => f.Trim()).ToList()) }
            };

            foreach (var arg in commandlineArgs)
            {
                var separator = arg.IndexOf('=');
                // The name is everything before the first '=', with all leading slashes and dashes
                // removed. For example, "--dir=x" and "/DIR=x" both give a name that is looked up
                // ignoring case.
                var name = (separator < 0 ? arg : arg.Substring(0, separator)).TrimStart('/', '-');
                // The value is the rest after the first '=', with surrounding double quotes
                // stripped, or an empty string when there is no '='. Unknown names are only logged
                // and skipped.
                if (parameters.TryGetValue(name, out var apply))
                    apply(separator < 0 ? "" : arg.Substring(separator + 1).Trim('"'));
                else
                    Logger.Warn("Unknown command line parameter: " + arg);
            }
        }

        /// <summary>
        /// Each call sets all three flags, so COMPONENTS replaces an earlier NoIcons choice, and a
        /// later NoIcons replaces it. For example, "hotfolder, desktop_shortcut" yields HOTFOLDER
        /// and DESKTOP_SHORTCUT, which turns hot folder and the shortcut on and Images2Pdf off.
        /// </summary>
        private static void SelectComponents(UserInput userInput, List<string> features)
        {
            userInput.HotFolderIsSelected = features.Contains("HOTFOLDER");
            userInput.Images2PdfIsSelected = features.Contains("IMAGES2PDF");
            userInput.DesktopShortcutIsSelected = features.Contains("DESKTOP_SHORTCUT");
        }
    }
}
