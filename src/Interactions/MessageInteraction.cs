/*
 * Carries a message box request: the text, buttons and icon are fixed at construction, and the
 * showing view writes back a response.
 */
using taldario.Obsidian;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public class MessageInteraction : IInteraction
    {
        public MessageInteraction(string text, MessageOptions buttons, MessageIcon icon)
        {
            Text = text;
            Buttons = buttons;
            Icon = icon;
        }

        public string Text { get; }
        public MessageOptions Buttons { get; }
        public MessageIcon Icon { get; }
        /// <summary>
        /// Starts as Cancel, so a caller reads Cancel when no answer is written.
        /// </summary>
        public MessageResponse Response { get; set; } = MessageResponse.Cancel;
    }
}
