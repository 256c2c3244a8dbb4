/*
 * Lists setup exit reasons with explicit integer values, grouped as 0, 1 to 3, the 100s, 200, 300,
 * and 99999 for unknown.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public enum ExitReason
    {
        Success = 0,
        SameOrHigherVersionInstalled = 1,
        TerminalServerEditionIsRequired = 2,
        PDFCreatorServerInstalled = 3,
        LicenseCheckFailed = 100,
        NoAccessToInstallPath = 101,
        InvalidServiceLogon = 102,
        GenericMsiError = 200,
        PrinterError = 300,
        Unknown = 99999
    }
}
