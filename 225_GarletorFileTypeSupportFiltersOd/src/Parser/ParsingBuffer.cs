using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser
{
    /// <summary>
    /// The parts read so far that have not yet been handed on, with the style context and sub-file
    /// they were read in; BufferCounter tells how many parts have been counted in, so a handler can
    /// see whether anything came after a part it added.
    /// </summary>
    internal class ParsingBuffer : List<OdfPart>
    {
        public ParsingBuffer(StylesManager styleManager, OdfSubFileInfo subFileInfo)
        {
            StyleManager = styleManager;
            SubFileInfo = subFileInfo;
        }

        public StylesManager StyleManager { get; set; }

        public OdfSubFileInfo SubFileInfo { get; set; }

        public int BufferCounter { get; private set; }

        /// <summary>
        /// How deep the parts being read lie in embedded objects; 0 in the document itself.
        /// </summary>
        public int LevelOfEmbeddedContent { get; set; }

        public void Add(OdfPart part, bool count)
        {
            Add(part);
            if (count)
            {
                BufferCounter++;
            }
        }
    }
}
