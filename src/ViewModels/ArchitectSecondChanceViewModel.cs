/*
 * A workflow step that offers PDF Architect a second time when it was neither selected nor already
 * installed. Yes selects it and passes parameters to the tool before finishing; No just finishes.
 * In silent mode the step finishes at once and leaves the selection unchanged.
 */
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ArchitectSecondChanceTranslation : ITranslatable
    {
        public string Offer { get; private set; } = "Edit, convert and merge PDF files with PDF Architect. Install it too?";
        public string Yes { get; private set; } = "Yes, install PDF Architect";
        public string No { get; private set; } = "No, thanks";
    }

    public class ArchitectSecondChanceViewModel : WorkflowViewModelBase<ArchitectSecondChanceTranslation>
    {
        private readonly IPdfArchitectTool _pdfArchitectTool;

        public ArchitectSecondChanceViewModel(ITranslationUpdater translationUpdater, IPdfArchitectTool pdfArchitectTool) : base(translationUpdater)
        {
            _pdfArchitectTool = pdfArchitectTool;
            YesCommand = new DelegateCommand(_ =>
            {
                UserInput.PdfArchitectIsSelected = true;
                _pdfArchitectTool.SetCmpValues(new PdfArchitectParameters("setup_secondchance"));
                FinishStep();
            });
            NoCommand = new DelegateCommand(_ => FinishStep());
        }

        public DelegateCommand YesCommand { get; }
        public DelegateCommand NoCommand { get; }

        /// <summary>
        /// The offer appears only when both conditions hold: the user did not choose the Architect,
        /// and the tool does not report it as installed.
        /// </summary>
        public override bool IsStepRequired(UserInput userInput) => !userInput.PdfArchitectIsSelected && !_pdfArchitectTool.IsInstalled();

        protected override void OnStepStarted()
        {
            if (UserInput.Silent)
                FinishStep();
        }
    }
}
