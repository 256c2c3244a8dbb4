/*
 * Detects, copies and silently starts the PDF Architect installer. CopyAndInstallInBackground
 * copies the bundled setup into the chosen install directory and starts the copy with /VERYSILENT.
 * It adds /cmp= with the value given earlier through SetCmpValues, so that call must come first
 * for the value to be used. Copy failures are logged and leave nothing started.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NLog;
using SystemInterface.IO;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper;

namespace taldario.PDFCreator.Setup.GUI
{
    public class PdfArchitectTool : IPdfArchitectTool
    {
        /// <summary>
        /// The presence of this uninstall key under HKLM alone decides IsInstalled.
        /// </summary>
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PDF Architect";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IRuntimeFileLocationProvider _runtimeFileLocationProvider;
        private readonly IFile _file;
        private readonly IProcessStarter _processStarter;
        private PdfArchitectParameters _parameters;

        public PdfArchitectTool(IRuntimeFileLocationProvider runtimeFileLocationProvider, IFile file, IProcessStarter processStarter)
        {
            _runtimeFileLocationProvider = runtimeFileLocationProvider;
            _file = file;
            _processStarter = processStarter;
        }

        public bool IsInstalled()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(UninstallKey))
                return key != null;
        }

        public void CopyAndInstallInBackground(UserInput userInput)
        {
            var installer = CopyInstallerToInstallDir(userInput);
            // The started installer is not waited for.
            if (installer != null)
                _processStarter.StartWithSameElevation(installer, "/VERYSILENT" + (_parameters == null ? "" : " /cmp=" + _parameters.Cmp));
        }

        public string CopyInstallerToInstallDir(UserInput userInput)
        {
            try
            {
                var source = _runtimeFileLocationProvider.ArchitectInstallerPath;
                var target = PathSafe.Combine(userInput.InstallDirectory, Path.GetFileName(source));
                // Overwrites an existing file of the same name; any exception during the copy is
                // logged and yields null.
                _file.Copy(source, target, true);
                return target;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Could not copy the PDF Architect setup");
                return null;
            }
        }

        public void SetCmpValues(PdfArchitectParameters parameters) => _parameters = parameters;
    }
}
