/*
 * Decides at startup whether setup may go on and whether it counts as an update, storing the
 * outcome in the shared setup status. An installation found by the Inno helper always counts as an
 * update. Otherwise the installed MSI version, looked up by upgrade code, is compared with the
 * version being installed, and an equal or newer installed version stops setup.
 */
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public class CheckUpdateOrExitLaunchCondition : LaunchConditionBase
    {
        private readonly IPDFCreatorVersionHelper _versionHelper;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IInnoSetupHelper _innoSetupHelper;
        private readonly IInteractionInvoker _interactionInvoker;
        private readonly IAppSearchWrapper _appSearchWrapper;
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public CheckUpdateOrExitLaunchCondition(ITranslationFactory translationFactory,
            IPDFCreatorVersionHelper versionHelper,
            ISetupStatusProvider setupStatusProvider,
            IInnoSetupHelper innoSetupHelper,
            IInteractionInvoker interactionInvoker,
            IAppSearchWrapper appSearchWrapper) : base(translationFactory)
        {
            _versionHelper = versionHelper;
            _setupStatusProvider = setupStatusProvider;
            _innoSetupHelper = innoSetupHelper;
            _interactionInvoker = interactionInvoker;
            _appSearchWrapper = appSearchWrapper;
        }

        public override ExitReason CheckCondition(bool isInteractive)
        {
            //Check if Inno-Setup version is installed --> update
            if (_innoSetupHelper.IsPdfcreatorInnoSetupInstalled())
            {
                _setupStatusProvider.Status.IsUpdate = true;
                return ExitReason.Success;
            }

            var installedMsiVersion = _appSearchWrapper.GetVersionProductVersionFromUpgradeCode();
            // No installed MSI product means a fresh install, and IsUpdate is left as it was.
            if (installedMsiVersion == null)
            {
                return ExitReason.Success;
            }

            var currentVersion = _versionHelper.GetApplicationVersion();

            // Equal versions block too: installed 5.0.0 against current 5.0.0 stops setup, as does
            // 5.1.0 against 5.0.0.
            if (installedMsiVersion >= currentVersion) // same or higher version is installed
            {
                // The error dialog only appears in interactive mode; silent runs rely on the
                // returned reason and the log.
                if (isInteractive)
                {
                    var interaction = new MessageInteraction(Translation.SameOrHigherVersionInstalled, MessageOptions.OK, MessageIcon.Error);
                    _interactionInvoker.Invoke(interaction);
                }

                Logger.Error($"Version {currentVersion} can not be installed over {installedMsiVersion}.");
                _setupStatusProvider.Status.IsUpdate = false;
                _setupStatusProvider.Status.ExitReason = ExitReason.SameOrHigherVersionInstalled;
                return ExitReason.SameOrHigherVersionInstalled;
            }

            // Only an older installed version reaches here, for example 4.9.0 under 5.0.0, and it
            // is treated as an update.
            _setupStatusProvider.Status.IsUpdate = true;
            return ExitReason.Success;
        }
    }
}
