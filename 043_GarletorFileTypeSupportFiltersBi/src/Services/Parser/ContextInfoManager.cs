/*
 * Keeps the processing context's stack of context infos and its matching stack of structure infos
 * in step. A structure info is pushed or popped only together with a context whose type is listed
 * in FilterConstants.StructureInfoTypes. The string, ContextData and length-restriction overloads
 * first build an IContextInfo through GarletorFrameworkService, then all go through the same push.
 * Paragraph contexts are handled apart from this: they are pushed without a structure info, and
 * only when the stack is empty or its top type is listed in ParagraphFollows. Their pop removes
 * the top entry only if it is one of the two paragraph types.
 */
using System.Linq;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class ContextInfoManager
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _processingContext;

        public ContextInfoManager(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = processingContext;
        }

        /// <summary>
        /// Reads the top context before popping it, because its type decides whether the matching
        /// structure info is popped too. Last() throws InvalidOperationException when no context is
        /// on the stack.
        /// </summary>
        public void PopContextAndStructureInfo()
        {
            var lastContextInfo = _processingContext.ContextInformations.Last();
            _processingContext.PopContextInfo();

            if (FilterConstants.StructureInfoTypes.Contains(lastContextInfo.ContextType))
                _processingContext.PopStructureInfo();
        }

        public void PushContextAndStructureInfo(IContextInfo contextInfo)
        {
            _processingContext.PushContextInfo(contextInfo);

            // The new structure info takes the current one as its parent, so the structure nesting
            // follows the context stack.
            if (FilterConstants.StructureInfoTypes.Contains(contextInfo.ContextType))
                _processingContext.PushStructureInfo(_garletorFrameworkService.CreateStructureInfo(contextInfo, _processingContext.CurrentStructureInfo));
        }

        public void PushContextAndStructureInfo(string contextInfo)
        {
            IContextInfo contextInfoProperties = _garletorFrameworkService.CreateContextInfo(contextInfo);

            PushContextAndStructureInfo(contextInfoProperties);
        }

        public void PushContextAndStructureInfo(ContextData contextInfo)
        {
            IContextInfo contextInfoProperties = _garletorFrameworkService.CreateCustomContextInfo(contextInfo);
            PushContextAndStructureInfo(contextInfoProperties);
        }

        /// <summary>
        /// Builds an informational context that carries the character limit as metadata. For
        /// example, 40 stores length_type "chars" and length_max_value "40". The invariant culture
        /// keeps the digits the same on any machine culture.
        /// </summary>
        public void PushLengthRestrictionContext(int maxNumberOfCharacters)
        {
            IContextInfo contextInfoProperties = _garletorFrameworkService.CreateContextInfo("x-tm-length-info");
            contextInfoProperties.SetMetaData("length_type", "chars");
            contextInfoProperties.SetMetaData("length_max_value", maxNumberOfCharacters.ToString(CultureInfo.InvariantCulture));
            contextInfoProperties.Purpose = ContextPurpose.Information;

            PushContextAndStructureInfo(contextInfoProperties);
        }

        /// <summary>
        /// Auto-numbered paragraphs get the list-item context and all others the plain paragraph
        /// context. It is pushed with PushContextInfo directly, so no structure info is ever added
        /// here.
        /// </summary>
        public void PushParagraphContextWhenNeeded(Pgf paragraphFormat)
        {
            if (!UseParagraphContext())
                return;

            string context = "garletor:paragraph";
            if (IsAutoNumbered(paragraphFormat))
                context = "x-tm-listitem";

            _processingContext.PushContextInfo(_garletorFrameworkService.CreateContextInfo(context));
        }

        /// <summary>
        /// Pops only when the top is one of the two paragraph types, so when the matching push was
        /// skipped, a non-paragraph context on top is left alone. Last() throws on an empty stack.
        /// </summary>
        public void PopParagraphContextWhenNeeded()
        {
            string lastContextType = _processingContext.ContextInformations.Last().ContextType;

            if (lastContextType == "garletor:paragraph" || lastContextType == "x-tm-listitem")
                _processingContext.PopContextInfo();
        }

        private bool UseParagraphContext()
        {
            // An empty stack always allows a paragraph context; otherwise the innermost context's
            // type must be listed in ParagraphFollows.
            return !_processingContext.ContextInformations.Any() || FilterConstants.ParagraphFollows.Contains(_processingContext.ContextInformations.Last().ContextType);
        }

        private bool IsAutoNumbered(Pgf paragraphFormat)
        {
            // A missing IsAutoNum value counts as not auto-numbered.
            return paragraphFormat.IsAutoNum != null && paragraphFormat.IsAutoNum.Value;
        }
    }
}
