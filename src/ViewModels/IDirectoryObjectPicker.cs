/*
 * Lets a user pick an object and returns a PickerResult.
 */
namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public interface IDirectoryObjectPicker
    {
        PickerResult InvokePickUser();
    }
}
