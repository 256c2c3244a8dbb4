/*
 * Hash helper that returns an empty string for every file and stream, without reading either.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System.IO;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeHashHelper : IHashHelper
    {
        public string GetMd5FileHash(string filename)
        {
            return "";
        }

        public string GetMd5Hash(Stream stream)
        {
            return "";
        }
    }
}
