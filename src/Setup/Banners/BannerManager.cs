using System;
using taldario.PDFCreator.Setup.GUI;
using taldario.PDFCreator.Setup.GUI.DefaultBanners;

namespace taldario.PDFCreator.Setup.Banners
{
    public class BannerDefinition
    {
        public string Slot { get; set; }
        public string Link { get; set; }
    }

    public interface IBannerManager
    {
        /// <summary>
        /// The banner view for a BannerSlots slot, shown in the given window.
        /// </summary>
        object GetBanner(string slot, IntPtr ownerWindow);
    }

    /// <summary>
    /// Shows the built-in banners, which need no owner window.
    /// </summary>
    public class BannerManagerDefault : IBannerManager
    {
        public object GetBanner(string slot, IntPtr ownerWindow)
        {
            if (slot == BannerSlots.ProgressSlot)
                return new ProfessionalProgressViewBanner(new BannerDefinition { Slot = slot, Link = URLs.ShopUrl });
            return new PdfCreatorOnlineAwarenessBanner(new BannerDefinition { Slot = slot, Link = URLs.PDFCreatorOnline });
        }
    }
}
