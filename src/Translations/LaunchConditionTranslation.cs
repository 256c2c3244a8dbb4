/*
 * Supplies the translatable message used when an equal or newer version is already installed.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class LaunchConditionTranslation : ITranslatable
    {
        public string SameOrHigherVersionInstalled { get; private set; } = "The same or a newer version of PDFCreator is already installed.";
    }
}
