/*
 * Rewrites the xml:lang attribute value of structure tags and inline start tags as native output
 * is generated, then passes a clone carrying the new text to the base processor. The mode comes
 * from XmlWriterSettings, filled by InitializeSettings; the source and target languages come from
 * SetFileProperties; and the content restriction comes from SetOutputProperties.
 * ProcessLangAttribute reads all three, so those calls must come before any tag arrives.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlLangProcessor : AbstractNativeGenerationContentProcessor, INativeContentCycleAware, INativeOutputSettingsAware, ISettingsAware
    {
        private const string XmlLangAttributeName = "xml:lang";
        private IPersistentFileConversionProperties _PersistentFileConversionProperties;
        private XmlWriterSettings _XmlWriterSettings;
        private INativeOutputFileProperties _nativeOutputFileProperties;

        /// <summary>
        /// Its XmlLangSetting string selects the rewrite, and values other than the three compared
        /// in ProcessLangAttribute leave tags unchanged.
        /// </summary>
        public XmlWriterSettings XmlWriterSettings
        {
            get { return _XmlWriterSettings; }
            set { _XmlWriterSettings = value; }
        }

        public XmlLangProcessor()
        {
            _XmlWriterSettings = new XmlWriterSettings();
        }

        /// <summary>
        /// The edited text goes on a clone, and the clone, not the incoming properties, is passed
        /// on; inline start tags below follow the same path.
        /// </summary>
        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            string content = tagInfo.TagContent;

            ProcessLangAttribute(XmlLangAttributeName, ref content);
            
            IStructureTagProperties newTagInfo = (IStructureTagProperties)tagInfo.Clone();
            newTagInfo.TagContent = content;

            base.StructureTag(newTagInfo);
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            string content = tagInfo.TagContent;
            ProcessLangAttribute(XmlLangAttributeName, ref content);

            IStartTagProperties newTagInfo = (IStartTagProperties)tagInfo.Clone();
            newTagInfo.TagContent = content;

            base.InlineStartTag(newTagInfo);
        }

        #region INativeContentCycleAware Members

        public void SetFileProperties(IFileProperties properties)
        {
            _PersistentFileConversionProperties = properties.FileConversionProperties;
        }

        public void StartOfInput()
        {            
        }

        public void EndOfInput()
        {
        }
        #endregion

        /// <summary>
        /// Edits tagContent in place through ref and changes only the first "xml:lang" occurrence,
        /// wherever it appears in the tag text. Read-only output and the "DoNotChange" mode return
        /// before any search. In &lt;p xml:lang="en-US"&gt; the quotes sit at 12 and 18, so the
        /// value spans 13 to 17, "en-US".
        /// </summary>
        protected void ProcessLangAttribute(string langAttribute, ref string tagContent)
        {
            // tagContent = Content of a opening tag containing a xml:lang attribute
            if (_nativeOutputFileProperties.ContentRestriction == ContentRestriction.ReadOnly) return;
            if (_XmlWriterSettings.XmlLangSetting == "DoNotChange") return;

            int foundAtSourceFileIndex = StringHelper.IndexOf(tagContent, langAttribute);
            // If not found, do nothing
            if (foundAtSourceFileIndex == -1) return;

            // openingQuoteIndex is the index of ' or " that starts the value part of xml:lang attribute
            // like xml:lang="en" or xml:lang='en'
            int openingQuote, closingQuote;
            // XmlParser supplies the quote positions around the value; if it reports none, the tag
            // stays as it is.
            if (!XmlParser.FindAttributeValueQuotes(tagContent, foundAtSourceFileIndex, out openingQuote, out closingQuote))
            {
                return;
            }

            int valueStartIndex = openingQuote + 1;
            int valueEndIndex = closingQuote - 1;

            // Runs from just past the opening quote to just before the closing one; with 13 and 17
            // that is 5 characters.
            string potentialXmlLang = tagContent.Substring(valueStartIndex, valueEndIndex - valueStartIndex + 1);


            if (_XmlWriterSettings.XmlLangSetting == "ChangeSourceToTarget")
            {
                // If xml:lang is set as SourceLanguage ISO abbreviation, set xml:lang value to TargetLanguage ISO abbreviation.
                // All other languages are left unchanged.

                if (potentialXmlLang.ToLower() == _PersistentFileConversionProperties.SourceLanguage.IsoAbbreviation.ToLower() &&
                    _PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation != null)
                {
                    tagContent = tagContent.Substring(0, valueStartIndex) +
                                 _PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation +
                                 tagContent.Substring(valueEndIndex + 1);
                }       
                else
                {
                    // We don't want to change other xml:lang values
                    return;                  
                }
            }
            else if (_XmlWriterSettings.XmlLangSetting == "ChangeAllToTarget")
            {
                // Every value is replaced with the target abbreviation, whatever language it
                // named, unless that abbreviation is null.
                if (_PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation != null)
                {
                    tagContent = tagContent.Substring(0, valueStartIndex) +
                                 _PersistentFileConversionProperties.TargetLanguage.IsoAbbreviation +
                                 tagContent.Substring(valueEndIndex + 1);
                }
            }
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _nativeOutputFileProperties = properties;
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _XmlWriterSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }
    }
}
