/*
 * Looks up the installed product version for one fixed upgrade code; callers treat null as not
 * installed.
 */
using System;
using WixSharp.CommonTasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class AppSearchWrapper : IAppSearchWrapper
    {
        public Version GetVersionProductVersionFromUpgradeCode()
        {
            return AppSearch.GetProductVersionFromUpgradeCode("{00190582-D6FB-4770-B514-F83758FCD7A2}");
        }
    }
}
