/*
 * Base for TellMe providers that publish actions read from a prefix-named JSON file. Each subclass
 * sets ProviderName and FilePrefix in its constructor and supplies GetActions and a reader.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider
{
    abstract class AbstractTellMeProvider<T> : ITellMeProvider where T : AbstractTellMeAction
    {
        protected string ProviderName;
        protected string FilePrefix;
 
        protected abstract IEnumerable<T> GetActions();

        public virtual IJsonReader<T> JsonService { get; set; }

        protected AbstractTellMeProvider()
        {           
        }

        public string Name => ProviderName;

        /// <summary>
        /// Returns null rather than an empty array when the file is missing. Otherwise each read
        /// materializes GetActions again.
        /// </summary>
        public AbstractTellMeAction[] ProviderActions =>
            JsonService.CheckFile(FilePrefix)
                ? GetActions().ToArray()
                : null;
    }
}
