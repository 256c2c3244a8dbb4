using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPDFCreatorVersionHelper
    {
        Version GetApplicationVersion();
        string FormatWithTwoDigits();
        string FormatWithThreeDigits();
        string FormatWithBuildNumber();
    }

    /// <summary>
    /// The version of this setup, which is the version of the PDFCreator it installs.
    /// </summary>
    public class PDFCreatorVersionHelper : IPDFCreatorVersionHelper
    {
        private readonly Version _version = typeof(PDFCreatorVersionHelper).Assembly.GetName().Version;

        public Version GetApplicationVersion()
        {
            return new Version(_version.Major, _version.Minor, _version.Build);
        }

        public string FormatWithTwoDigits()
        {
            return _version.ToString(2);
        }

        public string FormatWithThreeDigits()
        {
            return _version.ToString(3);
        }

        public string FormatWithBuildNumber()
        {
            return _version.ToString(4);
        }
    }
}
