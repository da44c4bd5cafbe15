using System.Collections;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    /// <summary>
    ///Represents FrameworkContextInfoProperties such as Context type,
    ///default formatting and metadata information.
    ///Metadata Key/Value pairs are stored in a dictionary.
    ///The default formatting information is stored in a HashTable.
    /// </summary>
    public class FrameworkContextInfoProperties
    {
        /// <summary>
        /// Gets or sets the default formatting.
        /// </summary>
        /// <value>The default formatting.</value>
        public Hashtable DefaultFormatting
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the type of the context.
        /// </summary>
        /// <value>The type of the context.</value>
        public string ContextType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        /// <value>The metadata.</value>
        public IDictionary<string, string> Metadata
        {
            get;
            set;
        }
    }
}
