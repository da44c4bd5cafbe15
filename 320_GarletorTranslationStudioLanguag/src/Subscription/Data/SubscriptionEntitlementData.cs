/*
 * Holds one entitlement's id and size, and derives a display name from the id the first time it is
 * read.
 */
using System.Globalization;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription.Data
{
    public class SubscriptionEntitlementData
    {
        private const string _prefix = "STUDIO";
        private string _name;
        public string EntitlementId { get; set; }
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(_name))
                {
                    // Removes as many leading characters as "STUDIO" has, turns underscores into
                    // spaces, then title-cases in the current culture and trims. For example,
                    // "STUDIO_PRO_USER" becomes "Pro User". The name is cached, but an empty
                    // result is recomputed on every read.
                    var rawName = EntitlementId.Remove(0, _prefix.Count()).Replace("_", " ");
                    _name = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(rawName.ToLower()).Trim();
                }
                return _name;
            }
        }
        public int Size { get; set; }
    }
}
