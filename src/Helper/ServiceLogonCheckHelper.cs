/*
 * Checks service account credentials by asking Windows to log the account on with the service
 * logon type, then closing the returned token at once.
 */
using System;
using System.Runtime.InteropServices;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class ServiceLogonCheckHelper : IServiceLogonCheckHelper
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string pszUsername, string pszDomain, string pszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);

        public bool CanLogon(string fullName, string password)
        {
            IntPtr pToken = IntPtr.Zero;
            string username, domain;

            // A qualified name like "DOMAIN\svc" splits into domain "DOMAIN" and user "svc". A
            // bare name goes in with an empty domain.
            if (fullName.Contains(@"\"))
            {
                username = fullName.Split('\\')[1];
                domain = fullName.Split('\\')[0];
            }
            else
            {
                username = fullName;
                domain = "";
            }

            var canLogon = LogonUser(username, domain, password, (int)LogonType.Service, (int)LogonProvider.Default, ref pToken);
            CloseHandle(pToken);
            return canLogon;
        }

        /// <summary>
        /// Values match the Win32 LOGON32_LOGON_* constants; only Service is used here.
        /// </summary>
        private enum LogonType : int
        {
            Interactive = 2,
            Network = 3,
            Batch = 4,
            Service = 5,
            Unlock = 7,
            NetworkClearText = 8,
            NewCredentials = 9
        }

        private enum LogonProvider : int
        {
            Default = 0,
            WindowsNTCurrentVersion = 2,
            WindowsNT35 = 1
        }
    }
}
