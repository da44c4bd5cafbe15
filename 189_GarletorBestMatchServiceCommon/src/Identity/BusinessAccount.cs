/*
 * Account shown in the UI with an id, a name and scopes. DecodedName HTML-decodes Name. Each image
 * property calls the bitmap generator on every read, with Name, the account image resource and a
 * size of 64, 24 or 16 pixels.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;

namespace Garletor.BestMatchService.Common.Identity
{
    using Account = Garletor.Desktop.Common.AccountIcon.AccountIcon;

    internal class BusinessAccount : IAccount
    {
        private const int BigImageSize = 64;
        private const int MediumImageSize = 24;
        private const int SmallImageSize = 16;

        public string Id { get; set; }

        public string Name { get; set; }

        public string DecodedName => WebUtility.HtmlDecode(Name);

        public ICollection<string> Scopes { get; set; }

        public Image LargeImage => GetImage(BigImageSize);

        public Image MediumImage => GetImage(MediumImageSize);

        public Image SmallImage => GetImage(SmallImageSize);

        private Image GetImage(int size)
        {
            return Account.GenerateBitmapAccount(Name, ImageResources.LanguageCloudAccount, size);
        }
    }
}
