using System.Collections;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Filter
{
    /// <summary>
    /// Builds the style hierarchy of a document once its styles are read: each paragraph and character style gets the
    /// style it is based on.
    /// </summary>
    public class CStyleBuilder
    {
        public CDocument Document { get; set; }

        public void Build()
        {
            if (Document == null)
            {
                return;
            }
            var paragraphStyles = Document.ParagraphStyles ?? new Hashtable();
            foreach (var style in paragraphStyles.Values.OfType<CParaStyle>())
            {
                style.BasedOnStyle = style.BasedOn != null ? paragraphStyles[style.BasedOn] as CParaStyle : null;
            }
            var characterStyles = Document.CharacterStyles ?? new Hashtable();
            foreach (var style in characterStyles.Values.OfType<CCharStyle>())
            {
                style.BasedOnStyle = style.BasedOn != null ? characterStyles[style.BasedOn] as CCharStyle : null;
            }
        }
    }
}
