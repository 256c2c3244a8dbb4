/*
 * Shows a user picker dialog and wraps its outcome; a cancelled dialog yields failure with an
 * empty user name.
 */
using ObjectPicker;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class DirectoryObjectPicker : IDirectoryObjectPicker
    {
        public PickerResult InvokePickUser()
        {
            var dialog = new UserPickerDialog();
            return dialog.ShowDialog() ? new PickerResult(true, dialog.SelectedUserName) : new PickerResult(false, "");
        }
    }
}
