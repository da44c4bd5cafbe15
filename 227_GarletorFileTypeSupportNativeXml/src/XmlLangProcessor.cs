/*
 * Rewrites the xml:lang attribute value inside structure and inline start tags as content passes
 * to the base generation processor, swapping it for the target language's ISO abbreviation. The
 * setting string chooses the rule: "DoNotChange", "ChangeSourceToTarget" or "ChangeAllToTarget".
 * The output properties, the file conversion properties and the settings must all be assigned
 * before the first tag arrives, because ProcessXmlLang reads them for each tag.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
	public class XmlLangProcessor :
        AbstractNativeGenerationContentProcessor,
        INativeContentCycleAware,
        INativeOutputSettingsAware
	{
        /// <summary>
        /// Supplies the source and target language abbreviations compared and inserted by
        /// ProcessXmlLang.
        /// </summary>
        private IPersistentFileConversionProperties    _PersistentFileConversionProperties;
        /// <summary>
        /// Holds the XmlLangSetting string, which is checked against exact, case-sensitive
        /// literals; any value other than the three handled ones leaves tags unchanged.
        /// </summary>
        private XmlLangProcessorSettings   _XmlLangProcessorSettings;
        /// <summary>
        /// Read before the settings on each tag, so a read-only document is never rewritten,
        /// whatever the setting.
        /// </summary>
        private INativeOutputFileProperties _NativeOutputFileProperties;

        public XmlLangProcessor() {}

        public XmlLangProcessorSettings XmlLangProcessorSettings
        {
            get { return _XmlLangProcessorSettings; } 
            set { _XmlLangProcessorSettings = value; }
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {   
            string tagContent = tagInfo.TagContent;
            
            // xml:lang attribute replacement
            ProcessXmlLang(ref tagContent);
            
            // The rewritten text goes to the base on a clone, so the caller's tagInfo keeps its
            // original TagContent.
            IStructureTagProperties clonedInfo = (IStructureTagProperties)tagInfo.Clone();
            clonedInfo.TagContent = tagContent;
            base.StructureTag(clonedInfo);
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            string tagContent = tagInfo.TagContent;
            
            // xml:lang attribute replacement
            ProcessXmlLang(ref tagContent);
            
            IStartTagProperties clonedInfo = (IStartTagProperties)tagInfo.Clone();
            clonedInfo.TagContent = tagContent;
            base.InlineStartTag(clonedInfo);
        }

        /// <summary>
        /// Placeholder tags are forwarded unchanged; only structure and inline start tags get
        /// xml:lang replacement.
        /// </summary>
        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            base.InlinePlaceholderTag(tagInfo);
        }

        /// <summary>
        /// Provides properties about the file being converted in case any downstream processors need to know
        /// </summary>
        /// <param name="properties"></param>
        public void SetFileConversionProperties(IPersistentFileConversionProperties properties)
        {
            _PersistentFileConversionProperties = properties;
        }
        
        /// <summary>
        /// Indicates the beginning of content in the stream
        /// </summary>
        public void StartOfInput()
        {
           
        }

        /// <summary>
        /// Indicates the end of content in the stream
        /// </summary>
        public void EndOfInput()
        {
           
        }

        /// <summary>
        /// Works through the ref parameter, so the caller's string changes only when a replacement
        /// is made; every early return leaves it as it was.
        /// </summary>
        protected void ProcessXmlLang(ref string tagContent) 
        {
            // don't change a read-only document
            if (_NativeOutputFileProperties.ContentRestriction == ContentRestriction.ReadOnly) 
            {
                return;
            }

            // don't do anything if we don't want to
            if (_XmlLangProcessorSettings.XmlLangSetting == "DoNotChange") 
            {
                return;
            }

            int replacementStart = GetXmlLangStartReplacementIndex(tagContent);
            if (replacementStart == -1) 
            {
                // no xml:lang attribute found
                return;
            }

            int replacementEnd = GetXmlLangEndReplacementIndex(replacementStart, tagContent);
            // With no matching closing quote, IndexOf gives -1 and the end becomes -2, which is
            // below any start minus one. An empty value such as xml:lang="" gives end == start - 1
            // and passes.
            if (replacementEnd < replacementStart - 1)
            {
                // no closing quote found
                return;
            }
            // For <p xml:lang="en">, the start is 13 and the end is 14, so this takes "en"; the
            // replacement then keeps text up to index 13 and resumes at the closing quote at 15.
            string xmlLangValue = tagContent.Substring(replacementStart, replacementEnd - replacementStart + 1);
            
            if (_XmlLangProcessorSettings.XmlLangSetting == "ChangeSourceToTarget") 
            {
                // The source comparison ignores case, and the tag is rewritten only when a target
                // abbreviation exists.
                if ((xmlLangValue.ToLower() == _PersistentFileConversionProperties.SourceLanguage.IsoAbbreviation.ToLower() 
                    && _PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation != null)) 
                {
                    tagContent = tagContent.Substring(0, replacementStart) + _PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation 
                        + tagContent.Substring(replacementEnd+1);
                }
            } 
            else 
            {
                // Replaces whatever value is present, without comparing it to the source language.
                if ((_XmlLangProcessorSettings.XmlLangSetting == "ChangeAllToTarget") && (_PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation != null))
                {
                    // need to get rid of original setting
                    tagContent = tagContent.Substring(0, replacementStart) + _PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation 
                        + tagContent.Substring(replacementEnd+1);
                }
            }
        }

        /// <summary>
        /// Uses only the first "xml:lang" in the tag and returns the index just after the next
        /// single or double quote, or -1 if either is missing.
        /// </summary>
        protected int GetXmlLangStartReplacementIndex(string tagContent) 
        {
            int xmlLangStart = tagContent.IndexOf(@"xml:lang");
            if (xmlLangStart == -1)
            {
                return xmlLangStart;
            } 
            else 
            {
                int firstQuote = tagContent.IndexOfAny(new char[] { '"', '\'' }, xmlLangStart);
                if (firstQuote == -1)
                {
                    return -1;
                }
                int replacementStart = firstQuote + 1;
                return replacementStart;  // index after the opening quote
            }
        }

        protected int GetXmlLangEndReplacementIndex(int referenceIndex, string tagContent) 
        {
            // Looks for the same quote character that opened the value, so a value in double
            // quotes may contain a single quote.
            int lastQuote = tagContent.IndexOf(tagContent[referenceIndex - 1], referenceIndex);
            int replacementEnd = lastQuote - 1; // index before the closing quote
            return replacementEnd;
        }

        /// <summary>
        /// Leaves the proposed output file info untouched.
        /// </summary>
        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _NativeOutputFileProperties = properties;
        }
    }
}
