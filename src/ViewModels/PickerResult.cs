/*
 * Immutable outcome of a user pick: whether it succeeded and the chosen user name.
 */
namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class PickerResult
    {
        public PickerResult(bool success, string userName)
        {
            Success = success;
            UserName = userName;
        }

        public bool Success { get; }
        public string UserName { get; }
    }
}
