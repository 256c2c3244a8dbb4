// Stand-in for the system's user picker dialog, which these machines lack: it picks the current
// user, as DOMAIN\user.
using System;

namespace ObjectPicker
{
    public class UserPickerDialog
    {
        public string SelectedUserName { get; private set; }

        public bool ShowDialog()
        {
            SelectedUserName = Environment.UserDomainName + "\\" + Environment.UserName;
            return true;
        }
    }
}
