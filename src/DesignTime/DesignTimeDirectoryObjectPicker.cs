/*
 * Picker that returns a fixed result built from false and an empty string, without showing a
 * dialog.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    public class DesignTimeDirectoryObjectPicker : IDirectoryObjectPicker
    {
        public PickerResult InvokePickUser()
        {
            return new PickerResult(false, "");
        }
    }
}
