/*
 * Returns an installed product version looked up from an upgrade code.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IAppSearchWrapper
    {
        Version GetVersionProductVersionFromUpgradeCode();
    }
}
