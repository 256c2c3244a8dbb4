/*
 * User input helper that applies no restrictions and returns a fresh default UserInput on each
 * call.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeUserInputHelper : IUserInputHelper
    {
        public void ApplyRestrictions(UserInput userInput)
        {
        }

        public UserInput GenerateDefaultUserInput()
        {
            return new UserInput();
        }
    }
}
