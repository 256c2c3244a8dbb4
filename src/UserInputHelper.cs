/*
 * Builds the initial UserInput from the edition's offered features, the default install path and
 * the current UI language. It also trims a UserInput's feature selections to what the edition
 * offers. GenerateDefaultUserInput preselects every offered feature. ApplyRestrictions can run on
 * any UserInput afterwards to clear features the edition does not offer.
 */
using System.Globalization;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public class UserInputHelper : IUserInputHelper
    {
        private readonly IEditionProperties _editionProperties;
        private readonly IDefaultInstallPathProvider _defaultInstallPathProvider;

        public UserInputHelper(IEditionProperties editionProperties, IDefaultInstallPathProvider defaultInstallPathProvider)
        {
            _editionProperties = editionProperties;
            _defaultInstallPathProvider = defaultInstallPathProvider;
        }

        /// <summary>
        /// The &amp;= only ever clears a flag, so a feature stays selected only if the edition
        /// offers it. For example, true &amp; false gives false, and an unselected feature stays
        /// false even when offered.
        /// </summary>
        public void ApplyRestrictions(UserInput userInput)
        {
            userInput.HotFolderIsSelected &= _editionProperties.OfferHotFolder;
            userInput.Images2PdfIsSelected &= _editionProperties.OfferImages2Pdf;
            userInput.PdfArchitectIsSelected &= _editionProperties.OfferPdfArchitect;
        }

        public UserInput GenerateDefaultUserInput()
        {
            // The desktop shortcut is always preselected, and the language is the two-letter code
            // of the current UI culture, such as "en".
            return new UserInput
            {
                InstallDirectory = _defaultInstallPathProvider.GetPath(),
                LanguageIso2LetterCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                HotFolderIsSelected = _editionProperties.OfferHotFolder,
                Images2PdfIsSelected = _editionProperties.OfferImages2Pdf,
                PdfArchitectIsSelected = _editionProperties.OfferPdfArchitect,
                DesktopShortcutIsSelected = true
            };
        }
    }
}
