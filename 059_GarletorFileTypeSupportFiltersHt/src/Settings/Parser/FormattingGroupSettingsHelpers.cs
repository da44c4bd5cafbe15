/*
 * Converts formatting group settings to and from a flat JSON object, where each formatting item
 * key becomes a property of the same name holding its value.
 */
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public static class FormattingGroupSettingsHelpers
    {
        public static JObject ToJObject(this FormattingGroupSettings settings)
        {
            var jObj = new JObject();
            // A null settings object or a null item collection yields an empty object instead of
            // throwing.
            if (settings?.FormattingItems != null)
            {
                foreach (var formattingItem in settings.FormattingItems)
                {
                    jObj.Add(formattingItem.Key, formattingItem.Value);
                }
            }
            return jObj;
        }
        public static FormattingGroupSettings FromJObject(JObject jObject)
        {
            var settings = new FormattingGroupSettings();
            if (jObject != null)
            {
                foreach (var item in jObject)
                {
                    // Each property token is converted to a string before it is added under its
                    // key.
                    settings.FormattingItems.Add(item.Key, item.Value.Value<string>());
                }
            }
            return settings;
        }
    }
}
