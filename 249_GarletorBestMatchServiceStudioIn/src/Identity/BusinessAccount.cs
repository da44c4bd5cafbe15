/*
 * A business account for display, with an HTML-decoded name and three icon sizes drawn from the
 * name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity
{
    internal class BusinessAccount : IAccount
    {
        private const int BigImageSize = 64;
        private const int MediumImageSize = 24;
        private const int SmallImageSize = 16;

        public string Id { get; set; }

        public string Name { get; set; }
        
        /// <summary>
        /// Example: "A &amp;amp; B" decodes to "A &amp; B"; Name itself stays encoded.
        /// </summary>
        public string DecodedName => WebUtility.HtmlDecode(Name);

        public ICollection<string> Scopes { get; set; }

        public string PortalUrl { get; set; }

        public Image LargeImage => GetImage(BigImageSize);

        public Image MediumImage => GetImage(MediumImageSize);

        public Image SmallImage => GetImage(SmallImageSize);

        /// <summary>
        /// Every property read draws a new image at 64, 24 or 16 pixels; nothing is cached.
        /// </summary>
        private Image GetImage(int size)
        {
            return AccountIcon.GenerateBitmapAccount(Name, ImageResources.LanguageCloudAccount, size);
        }
    }
}
