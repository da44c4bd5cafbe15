/*
 * Account record read from JSON, with a display name that ignores empty values and account icons
 * drawn from that name at three fixed pixel sizes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using Newtonsoft.Json;

using Garletor.Desktop.Common.AccountIcon;

namespace Garletor.BestMatchService.Common.Identity.V2
{
    public class BusinessAccountTO : IAccount
    {
        private const int BigImageSize = 64;
        private const int MediumImageSize = 24;
        private const int SmallImageSize = 16;

        /// <summary>
        /// Default shown until a non-empty name arrives.
        /// </summary>
        private string _name = "Cloud Account";

        [JsonProperty("accountId")]
        public string Id { get; set; }

        [JsonProperty("oosAccountName")]
        public string Name
        {
            get { return _name; }
            set
            {
                // Null or empty input is dropped, so the name keeps its previous value, at first
                // "Cloud Account".
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                _name = value;
            }
        }

        /// <summary>
        /// Undoes HTML entity encoding; for example, "A&amp;amp;B" becomes "A&amp;B".
        /// </summary>
        public string DecodedName
        {
            get { return WebUtility.HtmlDecode(Name); }
        }

        [JsonProperty("oosAccountId")]
        public string OosId { get; set; }

        [JsonProperty("membership")]
        public string Membership { get; set; }

        [JsonProperty("scopes")]
        public ICollection<string> Scopes { get; set; }

        public Image LargeImage
        {
            get { return GetImage(BigImageSize); }
        }

        public Image MediumImage
        {
            get { return GetImage(MediumImageSize); }
        }

        public Image SmallImage
        {
            get { return GetImage(SmallImageSize); }
        }

        /// <summary>
        /// Asks AccountIcon for a new image on every property read, and none is kept here.
        /// </summary>
        private Image GetImage(int size)
        {
            return AccountIcon.GenerateBitmapAccount(Name, ImageResources.LanguageCloudAccount, size);
        }
    }
}
