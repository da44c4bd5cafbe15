/*
 * Declares an XML-serializable description of a translatable document. It covers the document's
 * workflow stage, its confirmed and rejected confirmation levels, project, settings bundle,
 * language direction, files, original codepage and languages. IsSource and Language sit beside the
 * separate SourceLanguage and TargetLanguage values.
 */
using System;
using System.Xml.Serialization;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <remarks>
    /// MideLix internal use only!
    /// </remarks>
    public interface ITranslatableDocumentDescriptor : IDocumentDescriptor, IXmlSerializable
    {
        /// <summary>
        /// Named for source-language changes and paired with the target-language event below, so
        /// listeners can track each side of the language pair separately.
        /// </summary>
        event EventHandler SourceLanguageChanged;

        event EventHandler TargetLanguageChanged;
        WorkflowStage WorkflowStage { get; }
        ConfirmationLevel ConfirmedConfirmationLevel { get; }
        ConfirmationLevel RejectedConfirmationLevel { get; }
        string Configuration { get; }
        IProject Project { get; }
        ISettingsBundle Settings { get; }
        ILanguageDirection LanguageDirection { get; }
        ITranslatableFile[] TranslatableFiles { get; }
        Codepage OriginalCodepage { get; }
        bool IsSource { get; }
        Language Language { get; }
        Language SourceLanguage { get; }
        Language TargetLanguage { get; }
        bool TranslatableFileResolved { get; }
        IFileTypeManager FilterManager { get; }
        void Unload();
    }
}
