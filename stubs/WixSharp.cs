// Stand-in for WixSharp over Windows Installer, which these machines lack. A package is a small
// text file of Name=Value lines (ProductVersion, ProductCode, UpgradeCode, Registry); installing it
// writes the log, raises the events, creates INSTALLDIR and the package's HKLM keys, and records
// the product as installed under the uninstall key, where AppSearch finds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace WixSharp.CommonTasks
{
    public static class AppSearch
    {
        internal const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// This stub looks the upgrade code up among the uninstall registry entries, whereas
        /// WixSharp asks Windows Installer for related products.
        /// </summary>
        public static Version GetProductVersionFromUpgradeCode(string upgradeCode)
        {
            using (var uninstall = Registry.LocalMachine.OpenSubKey(UninstallKey))
                foreach (var name in uninstall?.GetSubKeyNames() ?? new string[0])
                    using (var product = uninstall.OpenSubKey(name))
                        if (string.Equals(product?.GetValue("UpgradeCode") as string, upgradeCode, StringComparison.OrdinalIgnoreCase))
                            return Version.Parse((string)product.GetValue("DisplayVersion"));
            return null;
        }
    }
}

namespace WixSharp.UI
{
    public class GenericSetup
    {
        private readonly string _msiFile;
        private readonly List<KeyValuePair<string, string>> _package = new List<KeyValuePair<string, string>>();

        public GenericSetup(string msiFile, bool enableLogging)
        {
            _msiFile = msiFile;
            if (enableLogging)
            {
                LogFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(msiFile) + "-msi.log");
                File.Delete(LogFile);
            }
            if (File.Exists(msiFile))
                foreach (var line in File.ReadAllLines(msiFile).Where(l => l.Contains("=")))
                    _package.Add(new KeyValuePair<string, string>(line.Split('=')[0].Trim(), line.Substring(line.IndexOf('=') + 1).Trim()));
            ProductVersion = Value("ProductVersion");
        }

        public event EventHandler ActionStarted;
        public event EventHandler ProgressChanged;
        public event Action SetupComplete;

        public string ProductVersion { get; }
        public string LogFile { get; }
        public int MsiErrorCode { get; private set; }
        public string CurrentActionName { get; private set; }
        public int ProgressCurrentPosition { get; private set; }
        public int ProgressTotal { get; } = 3;

        private string Value(string name) => _package.FirstOrDefault(p => p.Key == name).Value;

        /// <summary>
        /// Only INSTALLDIR is read from args and other properties are just logged, whereas WixSharp
        /// passes the command line to Windows Installer. 1619 and 1603 are the Windows Installer
        /// codes for a package that cannot be opened and for a failed install.
        /// </summary>
        public void StartInstall(string args)
        {
            Log("Command line: " + args);
            if (ProductVersion == null)
            {
                Log("Could not open the installation package " + _msiFile);
                MsiErrorCode = 1619;
            }
            else try
            {
                Step("InstallFiles", () =>
                {
                    var installDir = Regex.Match(args ?? "", "INSTALLDIR=\"([^\"]*)\"");
                    if (installDir.Success)
                        Directory.CreateDirectory(installDir.Groups[1].Value);
                });
                Step("WriteRegistryValues", () =>
                {
                    foreach (var key in _package.Where(p => p.Key == "Registry"))
                        Registry.LocalMachine.CreateSubKey(key.Value).Dispose();
                });
                Step("RegisterProduct", () =>
                {
                    using (var product = Registry.LocalMachine.CreateSubKey(CommonTasks.AppSearch.UninstallKey + "\\" + Value("ProductCode")))
                    {
                        product.SetValue("DisplayVersion", ProductVersion);
                        product.SetValue("UpgradeCode", Value("UpgradeCode"));
                    }
                });
                MsiErrorCode = 0;
            }
            catch (Exception e)
            {
                Log("Action failed: " + e.Message);
                MsiErrorCode = 1603;
            }

            Log("Installation completed with error code " + MsiErrorCode);
            SetupComplete?.Invoke();
        }

        private void Step(string action, Action run)
        {
            CurrentActionName = action;
            Log("Action start: " + action);
            ActionStarted?.Invoke(this, EventArgs.Empty);
            run();
            ProgressCurrentPosition++;
            ProgressChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Log(string line)
        {
            if (LogFile != null)
                File.AppendAllText(LogFile, line + Environment.NewLine, Encoding.Unicode);
        }
    }
}
