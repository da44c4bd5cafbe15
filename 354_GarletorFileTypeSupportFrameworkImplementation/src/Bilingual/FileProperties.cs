/*
 * Holds a file's conversion properties and comments. Clone makes a new object holding each
 * property's Clone result and keeps nulls as null.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Properties of one file in a bilingual document.
    /// </summary>
    public class FileProperties : IFileProperties
    {
        /// <summary>
        /// Starts as a new PersistentFileConversionProperties, while Comments starts null.
        /// </summary>
        public IPersistentFileConversionProperties FileConversionProperties { get; set; } = new PersistentFileConversionProperties();

        public ICommentProperties Comments { get; set; }

        public object Clone()
        {
            return new FileProperties
            {
                FileConversionProperties = (IPersistentFileConversionProperties)FileConversionProperties?.Clone(),
                Comments = (ICommentProperties)Comments?.Clone()
            };
        }
    }
}
