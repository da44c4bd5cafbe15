using System.Collections.Generic;
using Garletor.Core.Settings.Implementation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.Core.Settings.Implementation.Json
{
    /// <summary>
    /// A settings bundle kept as JSON: an object of groups, each an object of settings.
    /// </summary>
    public class JsonSettingsBundle : SettingsBundle
    {
        public JsonSettingsBundle() : base(null, true)
        {
        }

        /// <summary>
        /// The bundle in the JSON text (an object of groups, each an object of settings).
        /// </summary>
        public static JsonSettingsBundle Parse(string json)
        {
            var bundle = new JsonSettingsBundle();
            if (string.IsNullOrWhiteSpace(json))
            {
                return bundle;
            }
            var root = JObject.Parse(json);
            foreach (var group in root.Properties())
            {
                var values = bundle.GetOrAddValues(group.Name);
                if (group.Value is JObject settings)
                {
                    foreach (var setting in settings.Properties())
                    {
                        values[setting.Name] = setting.Value.DeepClone();
                    }
                }
            }
            return bundle;
        }

        /// <summary>
        /// The bundle as JSON text.
        /// </summary>
        public string ToJson(Formatting formatting = Formatting.None)
        {
            var root = new JObject();
            foreach (var group in Groups)
            {
                var settings = new JObject();
                foreach (var setting in group.Value)
                {
                    settings[setting.Key] = ToToken(setting.Value);
                }
                root[group.Key] = settings;
            }
            return root.ToString(formatting);
        }

        internal override T ConvertValue<T>(object raw)
        {
            if (raw is JToken token)
            {
                // A JSON value asked for as such is the stored one, so changes made to it are kept.
                if (token is T stored)
                {
                    return stored;
                }
                return token.Type == JTokenType.Null ? default(T) : token.ToObject<T>();
            }
            return base.ConvertValue<T>(raw);
        }

        private static JToken ToToken(object value)
        {
            if (value == null)
            {
                return JValue.CreateNull();
            }
            if (value is JToken token)
            {
                return token.DeepClone();
            }
            if (value is StoredXmlValue stored)
            {
                return new JValue(stored.IsXml ? stored.Xml : stored.Text);
            }
            return JToken.FromObject(value);
        }
    }
}
