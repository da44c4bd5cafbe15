/*
 * Reads a JSON object whose prefix-named property holds an array, turns each element into
 * JsonData, and maps it to an action through a factory. A missing, unreadable or non-object file
 * gives no entries instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider.Implementation
{
    class TellMeJsonReader<T> : AbstractTellMeJsonService, IJsonReader<T> where T : AbstractTellMeAction
    {
        /// <summary>
        /// Caches the first Read result. Later Read calls return it whatever prefix or factory they
        /// pass.
        /// </summary>
        private IEnumerable<T> _actions;

        public TellMeJsonReader(IFileService fileService, string currentUICulture) :base(fileService, currentUICulture)
        {
        }

        public bool CheckFile(string filePrefix)
        {
            var filePath = GetFilePath(filePrefix, CurrentUICulture);
            return FileService.Exists(filePath);
        }

        /// <summary>
        /// The default factory needs T to have a public constructor that takes one JsonData.
        /// </summary>
        public IEnumerable<T> Read(string filePrefix) => Read(filePrefix, data => Activator.CreateInstance(typeof(T), data) as T);

        /// <summary>
        /// The cached value is a deferred query, so each enumeration reopens the file and creates
        /// new action instances.
        /// </summary>
        public IEnumerable<T> Read(string filePrefix, Func<JsonData, T> createInstance) => _actions ?? (_actions = GetData(filePrefix).Select(createInstance));

        private IEnumerable<JsonData> GetData(string filePrefix)
        {
            var json = ReadJson(filePrefix);
            var children = json?[filePrefix]?.Children();

            // When the file or the prefix property is missing, children is null, and the default
            // JEnumerable then yields nothing.
            foreach (var child in children.GetValueOrDefault())
            {
                yield return child.ToObject<JsonData>();
            }
        }

        private JObject ReadJson(string filePrefix)
        {
            if (!CheckFile(filePrefix))
            {
                return null;
            }

            try
            {
                var filePath = GetFilePath(filePrefix, CurrentUICulture);

                using (TextReader reader = FileService.OpenText(filePath))
                {
                    using (JsonReader jsonReader = new JsonTextReader(reader))
                    {
                        return JToken.ReadFrom(jsonReader) as JObject;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
