using System;
using SystemInterface;

namespace taldario.PDFCreator.Setup.GUI
{
    public class DefaultInstallPathProvider : IDefaultInstallPathProvider
    {
        private readonly IEnvironment _environment;

        public DefaultInstallPathProvider(IEnvironment environment)
        {
            _environment = environment;
        }

        public string GetPath()
        {
            return PathSafe.Combine(_environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PDFCreator");
        }
    }
}
