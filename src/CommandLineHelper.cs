using System;
using System.Linq;
using NLog;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Reads Inno Setup style switches, /Name or /Name=value, with case-insensitive names.
    /// </summary>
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
            foreach (var arg in commandlineArgs)
            {
                var separator = arg.IndexOf('=');
                var name = (separator < 0 ? arg : arg.Substring(0, separator)).TrimStart('/', '-');
                var value = separator < 0 ? "" : arg.Substring(separator + 1).Trim('"');

                if (!Apply(userInput, name.ToLowerInvariant(), value))
                    Logger.Warn("Unknown command line parameter: " + arg);
            }
        }

        private bool Apply(UserInput userInput, string name, string value)
        {
            bool Is(string parameter) => name == parameter.ToLowerInvariant();

            if (Is(CommandLineParameters.Lang))
                userInput.LanguageIso2LetterCode = value;
            else if (Is(CommandLineParameters.PDFCreatorLicenseKey))
                userInput.LicenseKey = _licenseKeySyntaxChecker.NormalizeLicenseKey(value);
            else if (Is(CommandLineParameters.NoIcons))
                userInput.DesktopShortcutIsSelected = false;
            else if (Is(CommandLineParameters.ProxyName))
                userInput.ProxySettings.ProxyAddress = value;
            else if (Is(CommandLineParameters.ProxyUsername))
                userInput.ProxySettings.ProxyUsername = value;
            else if (Is(CommandLineParameters.ProxyPassword))
                userInput.ProxySettings.ProxyPassword = value;
            else if (Is(CommandLineParameters.Dir))
                userInput.InstallDirectory = _installDirectoryHelper.EnsurePDFCreatorFolder(value);
            else if (Is(CommandLineParameters.Silent))
                userInput.Silent = true;
            else if (Is(CommandLineParameters.VerySilent))
                userInput.VerySilent = true;
            else if (Is(CommandLineParameters.ServiceUsername))
                userInput.ServiceUsername = value;
            else if (Is(CommandLineParameters.ServicePassword))
                userInput.ServicePassword = value;
            else if (Is(CommandLineParameters.Components))
            {
                var features = value.Split(',').Select(f => f.Trim().ToUpperInvariant()).ToList();
                userInput.HotFolderIsSelected = features.Contains("HOTFOLDER");
                userInput.Images2PdfIsSelected = features.Contains("IMAGES2PDF");
                userInput.DesktopShortcutIsSelected = features.Contains("DESKTOP_SHORTCUT");
            }
            else
                return false;

            return true;
        }
    }
}
