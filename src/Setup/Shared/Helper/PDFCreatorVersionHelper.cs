/*
 * Reports the setup assembly's own version and formats it.
 */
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

    public class PDFCreatorVersionHelper : IPDFCreatorVersionHelper
    {
        private readonly Version _version = typeof(PDFCreatorVersionHelper).Assembly.GetName().Version;

        public Version GetApplicationVersion() => new Version(_version.Major, _version.Minor, _version.Build);

        public string FormatWithTwoDigits() => _version.ToString(2);

        public string FormatWithThreeDigits() => _version.ToString(3);

        public string FormatWithBuildNumber() => _version.ToString(4);
    }
}
