using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common.Domain
{
    /// <summary>
    /// A termbase as returned by the service.
    /// </summary>
    public class Termbase
    {
        /// <summary>
        /// The termbase unique ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// The termbase name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The termbase description
        /// </summary>
        public string Description { get; set; }
    }
}
