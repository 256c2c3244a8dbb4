// Stand-in for the companion product's setup: records the product as installed under the uninstall
// key where PdfArchitectTool.IsInstalled looks, with the campaign value it was started with.
using System.Linq;
using Microsoft.Win32;

namespace Stubs
{
    public static class ArchitectSetup
    {
        public static int Main(string[] args)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PDF Architect"))
            {
                key.SetValue("DisplayName", "PDF Architect");
                key.SetValue("Campaign", args.FirstOrDefault(a => a.StartsWith("/cmp="))?.Substring(5) ?? "");
            }
            return 0;
        }
    }
}
