/*
 * Turns the user's choices into a space-separated list of MSI public properties in the form
 * KEY="value" for the installer command line.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;
using System.Collections.Generic;
using System.Linq;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class SetupParamsHelper : ISetupParamsHelper
    {
        public string GetSetupArgs(UserInput userInput)
        {
            // These four are always present. ADDLOCAL lists the features to install, and
            // Reboot=ReallySuppress stops the installer from restarting the machine.
            var setupProperties = new Dictionary<string, string>
            {
                {"ADDLOCAL", BuildSetupComponentsString(userInput)},
                {"LICENSEKEY", userInput.LicenseKey},
                {"NOINSTALLCHECK", "1"},
                {"Reboot", "ReallySuppress"},
            };

            if (!string.IsNullOrEmpty(userInput.InstallDirectory))
                setupProperties["INSTALLDIR"] = userInput.InstallDirectory;

            if (!string.IsNullOrEmpty(userInput.ServiceUsername))
                setupProperties["SERVICEUSERNAME"] = userInput.ServiceUsername;

            // A password without a username is dropped.
            if (!string.IsNullOrEmpty(userInput.ServiceUsername) && !string.IsNullOrEmpty(userInput.ServicePassword))
                setupProperties["SERVICEPASSWORD"] = userInput.ServicePassword;

            // Proxy credentials are only sent with a proxy address, and the password only
            // alongside a username.
            if (!string.IsNullOrEmpty(userInput.ProxySettings.ProxyAddress))
            {
                setupProperties["PROXYNAME"] = userInput.ProxySettings.ProxyAddress;
                if (!string.IsNullOrEmpty(userInput.ProxySettings.ProxyUsername))
                {
                    setupProperties["PROXYUSERNAME"] = userInput.ProxySettings.ProxyUsername;
                    setupProperties["PROXYPASSWORD"] = userInput.ProxySettings.ProxyPassword;
                }
            }

            if (userInput.UsesOfflineActivation)
                setupProperties["DISABLE_LICENSING_SERVICE"] = "1";

            // Values are quoted and embedded quotes doubled, so a key ab"c becomes
            // LICENSEKEY="ab""c". A null value yields KEY="".
            var propertiesAsString = setupProperties.Select(p => p.Key + "=\"" + p.Value?.Replace("\"", "\"\"") + "\"");
            return string.Join(" ", propertiesAsString);
        }

        private static string BuildSetupComponentsString(UserInput userInput)
        {
            // MAINPROGRAM is always included; for example, hot folder plus desktop shortcut gives
            // "MAINPROGRAM,HOTFOLDER,DESKTOP_SHORTCUT".
            return "MAINPROGRAM" +
                 (userInput.HotFolderIsSelected ? ",HOTFOLDER" : "") +
                 (userInput.Images2PdfIsSelected ? ",IMAGES2PDF" : "") +
                 (userInput.DesktopShortcutIsSelected ? ",DESKTOP_SHORTCUT" : "");
        }
    }
}
