/*
 * Assigns a freshly constructed default translation to each view model and keeps no registrations.
 */
using taldario.PDFCreator.Setup.Helper.Translations;
using System.Windows;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI
{
    public class DefaultLanguageTranslationUpdater : ITranslationUpdater
    {
        public void RegisterAndSetTranslation<T>(ITranslatableViewModel<T> model) where T : Translatable.ITranslatable, new()
        {
            // The new() constraint allows T to be constructed, and each call creates a separate
            // instance.
            model.Translation = new T();
        }

        public void Clear()
        {
        }
    }
}
