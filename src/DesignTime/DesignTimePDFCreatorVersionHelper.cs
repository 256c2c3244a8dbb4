/*
 * Version helper that returns fixed values: Version 1.2.3 and the matching formatted strings.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimePDFCreatorVersionHelper : IPDFCreatorVersionHelper
    {
        public Version GetApplicationVersion()
        {
            return new Version(1, 2, 3);
        }

        public string FormatWithTwoDigits()
        {
            return "1.2";
        }

        public string FormatWithThreeDigits()
        {
            // Matches GetApplicationVersion().ToString(), since that Version has three components.
            return "1.2.3";
        }

        public string FormatWithBuildNumber()
        {
            // Adds a fourth component that the Version object returned above does not carry.
            return "1.2.3.4678";
        }
    }
}
