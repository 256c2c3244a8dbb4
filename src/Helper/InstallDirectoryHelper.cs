/*
 * Normalizes a chosen install path so it ends in the product folder, and probes whether the
 * process can write there. It goes through the injected IDirectory so the file system can be
 * swapped out.
 */
using System;
using NLog;
using SystemInterface.IO;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class InstallDirectoryHelper : IInstallDirectoryHelper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IDirectory _directory;

        public InstallDirectoryHelper(IDirectory directory)
        {
            _directory = directory;
        }

        /// <summary>
        /// Uses a case-insensitive suffix check. "D:\Apps\PDFCreator" returns unchanged,
        /// "D:\Apps\pdfcreator\" loses its trailing backslash, and "D:\Apps" gets the folder
        /// appended. Any name merely ending in those letters, such as "MyPDFCreator", also counts
        /// as already correct.
        /// </summary>
        public string EnsurePDFCreatorFolder(string dir)
        {
            if (dir.EndsWith("PDFCreator", StringComparison.InvariantCultureIgnoreCase))
            {
                return dir;
            }

            if (dir.EndsWith(@"PDFCreator\", StringComparison.InvariantCultureIgnoreCase))
            {
                return dir.TrimEnd('\\');
            }

            return PathSafe.Combine(dir, @"PDFCreator");
        }

        /// <summary>
        /// Tests write access by creating and deleting a new subfolder. Any exception counts as no
        /// access.
        /// </summary>
        public bool CheckAccess(string installDirectory)
        {
            try
            {
                // A fresh GUID name keeps the probe from colliding with an existing folder.
                var p = PathSafe.Combine(installDirectory, Guid.NewGuid().ToString("N"));
                _directory.CreateDirectory(p);
                _directory.Delete(p);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("No access to install path: " + ex.Message);
                return false;
            }
        }
    }
}
