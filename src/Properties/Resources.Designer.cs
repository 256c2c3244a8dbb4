using System.Resources;

namespace taldario.PDFCreator.Setup.GUI.Properties
{
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("taldario.PDFCreator.Setup.GUI.Properties.Resources", typeof(Resources).Assembly);

        internal static string CustomText => ResourceManager.GetString(nameof(CustomText));

        internal static string TrialExpireDate => ResourceManager.GetString(nameof(TrialExpireDate));
    }
}
