// Stand-in for PrinterHelper.exe and the Windows print spooler behind it. Printers are kept as the
// spooler keeps them, under HKLM\SYSTEM\CurrentControlSet\Control\Print\Printers\<name>, with the
// product's port and the port's application. Exit code 0 on success, 1 on bad arguments, 2 when a
// printer to install exists already.
using System;
using Microsoft.Win32;

namespace Stubs
{
    public static class PrinterHelper
    {
        private const string PrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers";
        private const string Port = "pdfcmon";

        public static int Main(string[] args)
        {
            string Arg(string name) => Array.IndexOf(args, name) is var i && i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
            var application = Arg("--portapplication");

            if (args.Length == 4 && args[0] == "--installprinter" && application != null)
                return Registry.LocalMachine.OpenSubKey(PrintersKey + "\\" + args[1]) == null ? AddPrinter(args[1], application) : 2;
            if (args.Length == 4 && args[0] == "--repairprinter" && application != null)
                return AddPrinter(args[1], application);
            if (args.Length == 3 && args[0] == "--updateprinter" && application != null)
            {
                using (var printers = Registry.LocalMachine.CreateSubKey(PrintersKey))
                    foreach (var name in printers.GetSubKeyNames())
                        using (var printer = printers.OpenSubKey(name, true))
                            if (printer.GetValue("Port") as string == Port)
                                printer.SetValue("PortApplication", application);
                return 0;
            }
            if (args.Length == 2 && args[0] == "/AddPrinter")
                return AddPrinter(args[1], null);

            Console.Error.WriteLine("Unknown arguments: " + string.Join(" ", args));
            return 1;
        }

        private static int AddPrinter(string name, string application)
        {
            using (var printer = Registry.LocalMachine.CreateSubKey(PrintersKey + "\\" + name))
            {
                printer.SetValue("Name", name);
                printer.SetValue("Port", Port);
                if (application != null)
                    printer.SetValue("PortApplication", application);
            }
            return 0;
        }
    }
}
