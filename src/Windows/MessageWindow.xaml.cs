/*
 * Shows a MessageInteraction as a dialog with the icon's name, the text and one button per allowed
 * response. A click stores that response on the interaction and closes the window, so the caller
 * reads Response afterwards; closing any other way leaves Response unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.PDFCreator.Setup.GUI.Windows
{
    public partial class MessageWindow : Window
    {
        public MessageWindow(MessageInteraction interaction)
        {
            InitializeComponent();
            IconText.Text = interaction.Icon.ToString();
            MessageText.Text = interaction.Text;
            foreach (var response in Responses(interaction.Buttons))
            {
                var button = new Button { Content = response.ToString(), Margin = new Thickness(5, 0, 0, 0), MinWidth = 70 };
                button.Click += (sender, args) =>
                {
                    interaction.Response = response;
                    Close();
                };
                Buttons.Children.Add(button);
            }
        }

        /// <summary>
        /// Responses are matched by name inside the options' text and ordered by where each name
        /// appears. For instance, options printing as OkCancel give Ok, then Cancel.
        /// </summary>
        private static IEnumerable<MessageResponse> Responses(MessageOptions options)
        {
            var names = options.ToString();
            return Enum.GetValues(typeof(MessageResponse)).Cast<MessageResponse>()
                .Where(r => names.Contains(r.ToString())).OrderBy(r => names.IndexOf(r.ToString(), StringComparison.Ordinal));
        }
    }
}
