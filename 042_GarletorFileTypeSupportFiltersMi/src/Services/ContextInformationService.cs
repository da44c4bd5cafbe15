using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using ContextData = Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes.ContextData;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	#region Using Directives
    #endregion

    /// <summary>
    /// Tracks context (paragraph, heading, title, list item, table, content control) and matching
    /// structure information while a document is read, by pushing entries on start tags and popping
    /// them on end tags.
    /// </summary>
    internal class ContextInformationService
    {
        private readonly ContextInformationParserContext _contextInformationParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly StandardContextService _standardContextService;

        public ContextInformationService(ContextInformationParserContext contextInformationParserContext, GarletorFrameworkService garletorFrameworkService,
            StandardContextService standardContextService)
        {
            _contextInformationParserContext = contextInformationParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _standardContextService = standardContextService;
        }

        /// <summary>
        /// Start tags push both a context and a structure entry; end tags remove them only when the
        /// current context type matches, so an unmatched end tag leaves the stack unchanged.
        /// </summary>
        public virtual void ProcessContextAndStructureInformationForPairTag(EntityType entityType, string contextType)
        {
            if (entityType == EntityType.StartTag)
            {
                AddContextAndStructureInformation(contextType);
                return;
            }

            if (entityType == EntityType.EndTag)
            {
                _contextInformationParserContext.RemoveCurrentContextAndStructureInformationIfContextTypeIs(contextType);
            }
        }

        /// <summary>
        /// Same as the pair-tag handler but touches context information only; no structure entry is
        /// created.
        /// </summary>
        public virtual void ProcessContextInformationForTagPair(EntityType entityType, string contextType)
        {
            if (entityType == EntityType.StartTag)
            {
                AddCurrentContextInformation(contextType);
                return;
            }

            if (entityType == EntityType.EndTag)
            {
                _contextInformationParserContext.RemoveCurrentContextInformationIfContextTypeIs(contextType);
            }
        }

        public virtual void ProcessContextInformationForMultipleParagraphsContentControl(EntityType entityType)
        {
            if (entityType == EntityType.StartTag)
            {
                AddContentControlParagraphToStandardContextTypes();
                return;
            }

            if (entityType == EntityType.EndTag)
            {
                RemoveCurrentContextInformationForContentControl("w:sdt");
            }
        }

        public virtual void ProcessContextInformationForDefaultContentControlText(EntityType entityType)
        {
            if (entityType == EntityType.StartTag)
            {
                AddContentControlDefaultTextToStandardContextTypes();
                return;
            }

            if (entityType == EntityType.EndTag)
            {
                RemoveCurrentContextInformationForContentControl("w:showingPlcHdr");
            }
        }

        /// <summary>
        /// A content control shown as a placeholder with translatable text gets a context of its
        /// own, keyed by the control's type.
        /// </summary>
        public virtual void ProcesContextInformationForTranslatablePlaceholderContentControls(EntityType entityType, string contentControlType)
        {
            ProcessCustomContextInformation(entityType, contentControlType, CreateTransPlaceholderContentControlContextData());
        }

        /// <summary>
        /// The text of a chart title gets the context of a chart title or of an axis title.
        /// </summary>
        public virtual void ProcessContextInformationForChartTitle(EntityType entityType, ChartTitleType chartTitleType)
        {
            if (chartTitleType == ChartTitleType.Axis)
            {
                ProcessCustomContextInformation(entityType, "ChartAxisTitle", CustomContextDataFactory.CreateChartAxisTitleContextData());
                return;
            }

            ProcessCustomContextInformation(entityType, "ChartTitle", CustomContextDataFactory.CreateChartTitleContextData());
        }

        public virtual void AddContextInformationForTableCaption()
        {
            ProcessCustomContextInformation(EntityType.StartTag, "w:tblCaption", CustomContextDataFactory.CreateTableCaptionContextData());
        }

        public virtual void AddContextInformationForTableDescription()
        {
            ProcessCustomContextInformation(EntityType.StartTag, "w:tblDescription", CustomContextDataFactory.CreateTableDescriptionContextData());
        }

        public virtual void RemoveCurrentContextInformation()
        {
            _contextInformationParserContext.RemoveCurrentContextInformation();
        }

        public virtual ContextData CreateNumberingContextData()
        {
            return _standardContextService.CreateContextData(ContextInformationResources.NumberingContextInformationName, ContextInformationResources.NumberingContextInformationCode,
                ContextInformationResources.NumberingContextInformationDescription, Color.Empty);
        }

        /// <summary>
        /// The context type is registered once in the standard context types (as the content
        /// control types are), added on a start tag and removed on the end tag when it is on top.
        /// </summary>
        private void ProcessCustomContextInformation(EntityType entityType, string contextType, ContextData contextData)
        {
            if (entityType == EntityType.EndTag)
            {
                RemoveCurrentContextInformationForContentControl(contextType);
                return;
            }

            if (entityType != EntityType.StartTag)
            {
                return;
            }

            if (!_standardContextService.ContainsKey(contextType))
            {
                _standardContextService.AddContextData(contextType, contextData);
            }

            AddCurrentContextInformation(contextType);
        }

        /// <summary>
        /// Removes the top context only when its type matches, so a content-control end tag cannot
        /// pop an unrelated context pushed inside it.
        /// </summary>
        private void RemoveCurrentContextInformationForContentControl(string contextType)
        {
            IContextInfo currentContextInfo = _contextInformationParserContext.CurrentContextInformation;
            if (currentContextInfo != null && currentContextInfo.ContextType == contextType)
            {
                _contextInformationParserContext.RemoveCurrentContextInformation();
            }
        }

        /// <summary>
        /// The content-control type is registered once in the standard context types before use, so
        /// the framework can resolve "w:sdt" when the context is created; a repeat call skips
        /// registration.
        /// </summary>
        private void AddContentControlParagraphToStandardContextTypes()
        {
            if (!_standardContextService.ContainsKey("w:sdt"))
            {
                ContextData contextData = CreateContentControlContextData();
                _standardContextService.AddContextData("w:sdt", contextData);
            }

            AddCurrentContextInformation("w:sdt");
        }

        private void AddContentControlDefaultTextToStandardContextTypes()
        {
            if (!_standardContextService.ContainsKey("w:showingPlcHdr"))
            {
                ContextData contextData = CreateContentControlDefaultTextContextData();
                _standardContextService.AddContextData("w:showingPlcHdr", contextData);
            }

            AddCurrentContextInformation("w:showingPlcHdr");
        }

        public virtual ContextData CreateContentControlContextData()
        {
            return _standardContextService.CreateContextData(ContextInformationResources.ContentControlParagraphName, ContextInformationResources.ContentControlParagraphCode,
                ContextInformationResources.ContentControlParagraphDescription, Color.Empty);
        }

        public virtual ContextData CreateTransPlaceholderContentControlContextData()
        {
            return _standardContextService.CreateContextData(ContextInformationResources.ContentControlTranslatablePlaceholderName, ContextInformationResources.ContentControlTranslatablePlaceholderCode,
                ContextInformationResources.ContentControlTranslatablePlaceholderDescription, Color.Empty);
        }

        public virtual ContextData CreateContentControlDefaultTextContextData()
        {
            return _standardContextService.CreateContextData(ContextInformationResources.ContentControlDefaultTextName, ContextInformationResources.ContentControlDefaultTextCode,
                ContextInformationResources.ContentControlDefaultTextDescription, Color.Empty);
        }

        /// <summary>
        /// The heading stack is cleared after every start and end, so headings seen inside the
        /// element do not become parents of later headings, and earlier headings do not parent
        /// headings inside it.
        /// </summary>
        public virtual void ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(EntityType entityType, string contextType)
        {
            ProcessContextAndStructureInformationForPairTag(entityType, contextType);
            _contextInformationParserContext.ClearHeadingStructures();
        }

        public virtual void ProcessContextInformationForParagraph(EntityType entityType)
        {
            if (entityType == EntityType.StartTag)
            {
                // A paragraph context is pushed only at top level or when directly inside another
                // paragraph; inside a table, list item or other context the enclosing context
                // stands for the paragraph.
                if (_contextInformationParserContext.CurrentContextInformation == null || _contextInformationParserContext.IsCurrentContextInformationOfType("garletor:paragraph"))
                {
                    AddCurrentContextInformation("garletor:paragraph");
                }
            }

            if (entityType == EntityType.EndTag)
            {
                // Any paragraph end drops all context and structure left over from the paragraph,
                // including heading, title and list-item entries pushed by its style.
                _contextInformationParserContext.RemoveRemainingContextAndStructureInformation();
            }
        }

        public virtual void ProcessContextAndStructureInformationForTable(EntityType entityType, string contextType)
        {
            if (entityType == EntityType.StartTag)
            {
                // Headings inside a table are kept in temporary heading structures, and the
                // regular ones are reinitialized at the table end, so table headings do not nest
                // under or replace headings outside it.
                _contextInformationParserContext.InitializeTempHeadingStructureInfos();
            }

            ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(entityType, contextType);

            if (entityType == EntityType.EndTag)
            {
                _contextInformationParserContext.InitializeHeadingStructureInfos();
            }
        }

        public virtual void ProcessContextAndStructureInformationForParagraphStyles(string name)
        {
            // Style names starting with "heading" take their depth from the last character, e.g.
            // "Heading 2" gives depth 2; earlier headings at depth 2 or deeper are dropped so the
            // new heading nests under the nearest shallower one.
            if (name.StartsWith("heading", StringComparison.InvariantCultureIgnoreCase))
            {
                int paragraphStyleDepth = GetParagraphStyleDepth(name);
                _contextInformationParserContext.RemoveHeadingStructureInformationWithDepthGreaterOrEqual(paragraphStyleDepth);
                AddHeadingContextAndStructureInformation(paragraphStyleDepth);

                var headingStructureInfo = new StructureInfoExtended(_contextInformationParserContext.CurrentStructureInformation, paragraphStyleDepth);
                _contextInformationParserContext.AddHeadingStructureInformation(headingStructureInfo);
            }
            else if (name.Equals("Subtitle", StringComparison.InvariantCultureIgnoreCase))
            {
                AddSubtitleContextAndStructureInformation();

            }
            else if (name.Equals("Title", StringComparison.InvariantCultureIgnoreCase))
            {
                AddContextAndStructureInformation("garletor:title");
            }
            else if (name.Equals("List Paragraph", StringComparison.InvariantCultureIgnoreCase))
            {
                ProcessContextInformationForListItem();
            }
        }

        /// <summary>
        /// Only the final character is parsed, so "heading10" gives 0, and a non-digit ending also
        /// gives 0 because a failed TryParse leaves depth at zero.
        /// </summary>
        private int GetParagraphStyleDepth(string name)
        {
            int.TryParse(name.Last().ToString(System.Globalization.CultureInfo.InvariantCulture), out var depth);
            return depth;
        }

        /// <summary>
        /// The structure entry uses a clone so the depth suffix, e.g. " 3", changes only the
        /// structure display name and not the shared context shown for the heading.
        /// </summary>
        private void AddHeadingContextAndStructureInformation(int depth)
        {
            AddCurrentContextInformation("x-tm-heading");

            IContextInfo contextInfo = (IContextInfo)_contextInformationParserContext.CurrentContextInformation.Clone();
            contextInfo.DisplayName += string.Format(CultureInfo.InvariantCulture, " {0}", depth);
            AddCurrentStructureInformation(contextInfo);
        }

        private void AddSubtitleContextAndStructureInformation()
        {
            AddSubtitleToStandardContextTypes();
            AddContextAndStructureInformation("Subtitle");
        }

        /// <summary>
        /// Subtitle is added to the global standard context table directly, not through the
        /// standard context service, and only on first use.
        /// </summary>
        private void AddSubtitleToStandardContextTypes()
        {
            if (StandardContextTypes.StandardContextData.ContainsKey("Subtitle"))
            {
                return;
            }
            ContextData contextData = new ContextData(ContextInformationResources.SubtitleContextInformationName, ContextInformationResources.SubtitleContextInformationCode, ContextInformationResources.SubtitleContextInformationDescription, Color.Empty);
            StandardContextTypes.StandardContextData.Add("Subtitle", contextData);
        }

        /// <summary>
        /// A list item is added once per context stack; when the top is a heading, title or
        /// subtitle, the list item goes just below it so that entry stays on top.
        /// </summary>
        public virtual void ProcessContextInformationForListItem()
        {
            if (_contextInformationParserContext.ContextInformationContainsType("x-tm-listitem"))
            {
                return;
            }

            if (IsHeadingTitleOrSubtitle(_contextInformationParserContext.CurrentContextInformation))
            {
                int lastContextInformationIndex = _contextInformationParserContext.ContextInformations.Count - 1;
                IContextInfo contextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-listitem");
                _contextInformationParserContext.InsertContextInformation(lastContextInformationIndex, contextInfo);
            }
            else
            {
                AddCurrentContextInformation("x-tm-listitem");
            }
        }

        /// <summary>
        /// Shapes save table and list-item context on start and restore it on end, so text boxes
        /// inside a table or list do not inherit or lose that context.
        /// </summary>
        public virtual void ProcessContextInformationForShape(EntityType entityType)
        {
            if (entityType == EntityType.StartTag)
            {
                _contextInformationParserContext.StoreTableContextInformation();
                _contextInformationParserContext.StoreListItemContextInformation();
            }

            if (entityType == EntityType.EndTag)
            {
                _contextInformationParserContext.RestoreTableContextInformation();
                _contextInformationParserContext.RestoreListItemContextInformation();
            }
        }

        private void AddContextAndStructureInformation(string contextType)
        {
            AddCurrentContextInformation(contextType);
            IContextInfo contextInfo = _contextInformationParserContext.CurrentContextInformation;
            AddCurrentStructureInformation(contextInfo);
        }

        /// <summary>
        /// A null context type is ignored, so callers can pass an unmapped type without a check.
        /// </summary>
        public virtual void AddCurrentContextInformation(string contextType)
        {
            if (contextType == null)
            {
                return;
            }

            IContextInfo contextInfo = _garletorFrameworkService.CreateContextInfo(contextType);
            _contextInformationParserContext.AddContextInformation(contextInfo);
        }

        private void AddCurrentStructureInformation(IContextInfo contextInfo)
        {
            if (contextInfo == null)
            {
                return;
            }

            // Headings, titles and subtitles get non-localizable structure entries; every other
            // type is localizable.
            bool isLocalizable = !IsHeadingTitleOrSubtitle(contextInfo);
            IStructureInfo parentStructureInfo = _contextInformationParserContext.GetParentStructureInformation(_contextInformationParserContext.CurrentStructureInformation);

            IStructureInfo structureInfo = _garletorFrameworkService.StructureInfo(contextInfo, isLocalizable, parentStructureInfo);
            _contextInformationParserContext.AddStructureInformation(structureInfo);
        }

        private bool IsHeadingTitleOrSubtitle(IContextInfo contextInfo)
        {
            string contextInfoContextType = contextInfo.ContextType;
            return contextInfoContextType == "x-tm-heading" ||
                   contextInfoContextType == "garletor:title" ||
                   contextInfoContextType == "Subtitle";
        }
    }
}
