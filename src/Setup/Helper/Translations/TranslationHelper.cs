/*
 * Lists language codes and switches the active language through the translation factory. The
 * design-time variant offers only English and ignores language changes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Translatable;

namespace taldario.PDFCreator.Setup.Helper.Translations
{
    public interface ITranslationHelper
    {
        IList<string> AvailableLanguages { get; }
        void SetLanguage(string languageIso2LetterCode);
    }

    public class TranslationHelper : ITranslationHelper
    {
        private readonly TranslationFactory _translationFactory;

        public TranslationHelper(TranslationFactory translationFactory) => _translationFactory = translationFactory;

        /// <summary>
        /// Built once per instance from the neutral cultures the system knows, not from the
        /// translation factory. Codes whose length is not two are dropped, and Distinct merges
        /// cultures that share a code, such as the two Chinese scripts that both give "zh".
        /// </summary>
        public IList<string> AvailableLanguages { get; } = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
            .Select(c => c.TwoLetterISOLanguageName).Where(c => c.Length == 2).Distinct().OrderBy(c => c).ToList();

        public void SetLanguage(string languageIso2LetterCode) => _translationFactory.ChangeLanguage(languageIso2LetterCode);
    }

    public class DesignTimeTranslationHelper : ITranslationHelper
    {
        public IList<string> AvailableLanguages { get; } = new List<string> { "en" };

        public void SetLanguage(string languageIso2LetterCode)
        {
        }
    }
}
