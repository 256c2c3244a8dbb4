/*
 * Gives the default install folder: a PDFCreator subfolder of the Program Files folder, joined by
 * PathSafe.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI
{
    public class DefaultInstallPathProvider : IDefaultInstallPathProvider
    {
        public string GetPath() => PathSafe.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PDFCreator");
    }
}
