/*
 * Base for startup checks. It loads the shared launch-condition texts once in the constructor and
 * leaves CheckCondition, which reports an ExitReason, to each subclass.
 */
using taldario.PDFCreator.Setup.GUI.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public abstract class LaunchConditionBase : ILaunchCondition
    {
        protected LaunchConditionBase(ITranslationFactory translationFactory)
        {
            Translation = translationFactory.CreateTranslation<LaunchConditionTranslation>();
        }

        protected LaunchConditionTranslation Translation { get; set; }
        public abstract ExitReason CheckCondition(bool isInteractive);
    }
}
