using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator
{
    /// <summary>
    /// Writes the styles part again with the language of its styles turned into the target language, where it is the
    /// source language (<see cref="LanguageMappingUtil"/>), so the translation is hyphenated and checked in its own
    /// language; everything else as it was.
    /// </summary>
    internal sealed class WriteStyles : XPathProcessor
    {
        public WriteStyles(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator, TextWriter result)
        {
            ForEach(navigator, "child::node()", ProcessNode, result);
        }

        private void ProcessNode(XPathNavigator navigator, TextWriter result)
        {
            if (navigator.NodeType != XPathNodeType.Element)
            {
                CopyEntireTag(navigator, result);
                return;
            }
            var language = GetAttribute(navigator, IdmlConstants.ATTRIB_APPLIEDLANGUAGE, null);
            if (language == null && !navigator.HasChildren)
            {
                CopyEntireTag(navigator, result);
                return;
            }
            if (language == null)
            {
                WriteFullTagStart(navigator, result);
            }
            else
            {
                UpdateAttribute(IdmlConstants.ATTRIB_APPLIEDLANGUAGE, LanguageMappingUtil.GetLanguageInIDMLFormat(language, Processor.GetSettings()), navigator, result);
                if (!navigator.HasChildren)
                {
                    return;
                }
            }
            ForEach(navigator, "child::node()", ProcessNode, result);
            WriteFullTagEnd(navigator, result);
        }
    }
}
