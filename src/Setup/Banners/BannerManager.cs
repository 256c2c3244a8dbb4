/*
 * Picks a banner for a slot. The progress slot gets a Professional banner linking to the shop URL;
 * any other slot, null included, gets a banner linking to the PDFCreator Online URL. Each call
 * builds a new banner object.
 */
using System;
using taldario.PDFCreator.Setup.GUI;
using taldario.PDFCreator.Setup.GUI.DefaultBanners;

namespace taldario.PDFCreator.Setup.Banners
{
    public class BannerDefinition
    {
        public string Link { get; set; }
    }

    public interface IBannerManager
    {
        object GetBanner(string slot, IntPtr ownerWindow);
    }

    public class BannerManagerDefault : IBannerManager
    {
        public object GetBanner(string slot, IntPtr ownerWindow)
        {
            if (slot == BannerSlots.ProgressSlot)
                return new ProfessionalProgressViewBanner(new BannerDefinition { Link = URLs.ShopUrl });
            return new PdfCreatorOnlineAwarenessBanner(new BannerDefinition { Link = URLs.PDFCreatorOnline });
        }
    }
}
