/*
 * Walks a parsed FrameMaker MIF object model and publishes its parts, in a fixed order, to a
 * dispatcher that hands each object to its handler. ProcessMifObjectModel is the entry point. It
 * first fills lookup state in the shared processing context: paragraphs grouped by text rectangle
 * id, element definitions by tag, and hidden conditional paragraphs by key. It then publishes file
 * info, autonumber formats, variables, cross-reference formats, element definitions and pages.
 * Settings decide which variables and which master and reference pages are included. Context info
 * is pushed around some groups, and the document's text direction is pushed for the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
    /// <summary>
    /// Holds no state of its own beyond the injected collaborators; all lookup tables it builds
    /// live in the MifObjectModelProcessingContext, so handlers reached through the dispatcher can
    /// read them.
    /// </summary>
    internal class MifObjectModelProcessor
    {
        private readonly IDispatcher _dispatcher;
        private readonly MifObjectModelContext _mifObjectModelContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfiguration;
        private readonly MifModelProcessingConfiguration _mifConfiguration;
        private readonly MifObjectModelProcessingContext _mifObjectModelProcessingContext;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
        private readonly ContextInfoManager _contextInfoManager;
        private readonly ProgressReportingService _progressReportingService;

        /// <summary>
        /// Only stores the collaborators; no argument is checked here, so a null one fails at its
        /// first use inside ProcessMifObjectModel.
        /// </summary>
        public MifObjectModelProcessor(IDispatcher dispatcher, MifObjectModelContext mifObjectModelContext, ActiveRoutesConfigurationProvider activeRoutesConfiguration, MifModelProcessingConfiguration mifConfiguration, MifObjectModelProcessingContext mifObjectModelProcessingContext, FrameMakerSettingsContext frameMakerSettingsContext, ContextInfoManager contextInfoManager, ProgressReportingService progressReportingService)
        {
            _dispatcher = dispatcher;
            _mifObjectModelContext = mifObjectModelContext;
            _activeRoutesConfiguration = activeRoutesConfiguration;
            _mifConfiguration = mifConfiguration;
            _mifObjectModelProcessingContext = mifObjectModelProcessingContext;
            _frameMakerSettingsContext = frameMakerSettingsContext;
            _contextInfoManager = contextInfoManager;
            _progressReportingService = progressReportingService;
        }

        public void ProcessMifObjectModel()
        {
            // The collection start and end tags bracket everything published in between, so every
            // other step must stay between these two calls.
            _activeRoutesConfiguration.Process(EntityType.CollectionStartTag, _mifConfiguration);

            // Pushed once for the whole run and popped before the end tag, so handlers see the
            // document direction unless they push their own.
            _mifObjectModelProcessingContext.PushTextDirection(_mifObjectModelContext.Document.DocumentDirection);

            // These three steps only fill lookup tables and publish nothing;
            // StoreHiddenConditionalParas reads the grouping built by
            // GroupTextFlowParasByTextRectangleId, so that one must run first.
            GroupTextFlowParasByTextRectangleId();
            StoreElementDefinitionsByTag();
            StoreHiddenConditionalParas();

            ProcessFileInfo();
            ProcessAutoNumberFormats();
            ProcessVariables();
            ProcessCrossReferenceFormats();
            ProcessElementDefinitions();
            ProcessPages();

            _mifObjectModelProcessingContext.PopTextDirection();

            _activeRoutesConfiguration.Process(EntityType.CollectionEndTag, _mifConfiguration);
        }

        private void ProcessCrossReferenceFormats()
        {
            // With no formats, the context is not pushed at all, so no empty reference collection
            // is opened.
            if (!_mifObjectModelContext.CrossReferenceFormats.Any())
            {
                return;
            }

            // Every format is published inside the reference collection context, under a length
            // restriction of 30000.
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.ReferenceCollection);
            _contextInfoManager.PushLengthRestrictionContext(30000);

            foreach (CrossReferenceFormat crossReferenceFormat in _mifObjectModelContext.CrossReferenceFormats)
            {
                _dispatcher.Publish(crossReferenceFormat);
            }

            _contextInfoManager.PopContextAndStructureInfo();
            _contextInfoManager.PopContextAndStructureInfo();
        }

        private void ProcessAutoNumberFormats()
        {
            // Only paragraph catalog entries that carry an autonumber definition contribute; the
            // rest are filtered out before the loop.
            IEnumerable<MifObjectModel.AutoNumberDefinition> autoNumberDefinitions = _mifObjectModelContext.PgfCatalog.Where(x => x.AutoNumberDefinition != null).Select(x => x.AutoNumberDefinition);

            foreach (MifObjectModel.AutoNumberDefinition autoNumberDefinition in autoNumberDefinitions)
            {
                // The start location acts as the identity of a definition: the processed set lives
                // in the shared context, so a definition met twice, in this catalog or in an
                // earlier call, is published once.
                if (!_mifObjectModelProcessingContext.AutoNumberFormatsProcessed.Contains(autoNumberDefinition.StartLocation))
                {
                    _mifObjectModelProcessingContext.AutoNumberFormatsProcessed.Add(autoNumberDefinition.StartLocation);
                    _dispatcher.Publish(autoNumberDefinition);
                }
            }
        }

        private void ProcessFileInfo()
        {
            PdfDocInfo pdfDocInfo = _mifObjectModelContext.Document.PdfDocInfo;

            // A document without PDF document info publishes nothing here and pushes no context.
            if (pdfDocInfo == null)
            {
                return;
            }

            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.FileInfo);
            _contextInfoManager.PushLengthRestrictionContext(30000);

            foreach (PdfDocInfoEntry pdfDocInfoEntry in pdfDocInfo.Entries)
            {
                _dispatcher.Publish(pdfDocInfoEntry);
            }

            _contextInfoManager.PopContextAndStructureInfo();
            _contextInfoManager.PopContextAndStructureInfo();
        }

        private void ProcessVariables()
        {
            CommonSettings commonSettings = _frameMakerSettingsContext.CommonSettings;

            if (!commonSettings.ProcessVariables)
            {
                return;
            }

            // Unless the setting asks for all variables, only formats marked IsUsed are published;
            // when ProcessVariables is off, none are.
            IEnumerable<VariableFormat> variableFormats = commonSettings.VariableProcessType != VariableProcessType.AllVariables ? _mifObjectModelContext.VariableFormats.Where(x => x.IsUsed) : _mifObjectModelContext.VariableFormats;

            foreach (VariableFormat variableFormat in variableFormats)
            {
                _dispatcher.Publish(variableFormat);
            }
        }

        private void GroupTextFlowParasByTextRectangleId()
        {
            // The current id carries over from one paragraph to the next and across text flows,
            // because it is declared outside both loops and never reset.
            string currentId = null;

            foreach (TextFlow textFlow in _mifObjectModelContext.TextFlows.Where(x => !x.IsPostScript))
            {
                foreach (Para para in textFlow.Paragraphs)
                {
                    // A paragraph is tied to a rectangle by its first line that names a non-empty
                    // text rectangle id; later lines with other ids are not looked at.
                    MifObjectModel.ParaLine paraLine = para.Contents.FirstOrDefault(item => item is MifObjectModel.ParaLine t && !string.IsNullOrEmpty(t.TextRectId)) as MifObjectModel.ParaLine;

                    // Paragraphs before the first one with a rectangle id are skipped. For
                    // paragraphs P1 without an id, P2 with id 7 and P3 without an id, P1 is
                    // dropped and both P2 and P3 are grouped under 7.
                    if (paraLine == null && currentId == null)
                    {
                        continue;
                    }

                    if (paraLine != null)
                    {
                        currentId = paraLine.TextRectId;
                    }

                    _mifObjectModelProcessingContext.AddParagraphForTextRect(currentId, textFlow, para);
                }
            }
        }

        private void ProcessPages()
        {
            // The rectangle map is built before any page is published, so handlers can look up any
            // rectangle on an included page.
            PrepareTextRectangleFlowMapping();

            if (_frameMakerSettingsContext.CommonSettings.ProcessMasterPages)
            {
                ProcessMasterPages();
            }

            if (_frameMakerSettingsContext.CommonSettings.ProcessReferencePages)
            {
                ProcessReferencePages();
            }

            ProcessBodyPages();
        }

        private void PrepareTextRectangleFlowMapping()
        {
            // Pages go through ShouldProcessPage, so hidden pages and pages switched off in the
            // settings add no rectangles to the map.
            IEnumerable<TextRectangle> textRectangles = _mifObjectModelContext.Pages.Where(ShouldProcessPage).SelectMany(p => p.GraphicObjects).OfType<TextRectangle>();

            foreach (TextRectangle textRectangle in textRectangles)
            {
                _mifObjectModelContext.TextRectangles.Add(textRectangle.Id, textRectangle);
                _progressReportingService.TextRectanglesCount++;
            }

            // Rectangles inside anchored frames are counted for progress reporting but not added
            // to the rectangle map.
            _progressReportingService.TextRectanglesCount += _mifObjectModelContext.AFrames.SelectMany(p => p.GraphicObjects).OfType<TextRectangle>().Count();
        }

        private bool ShouldProcessPage(Page p)
        {
            // Any page type not listed, such as a hidden page, is excluded.
            switch (p.PageType)
            {
                case "BodyPage":
                    return true;
                case "OtherMasterPage":
                case "LeftMasterPage":
                case "RightMasterPage":
                    return _frameMakerSettingsContext.CommonSettings.ProcessMasterPages;
                case "ReferencePage":
                    return _frameMakerSettingsContext.CommonSettings.ProcessReferencePages;
                default:
                    return false;
            }
        }

        private void ProcessMasterPages()
        {
            // Master pages are published left first, then right, then every other master page in
            // model order; for left and right only the first page of that type is used.
            ProcessMasterPage("LeftMasterPage");
            ProcessMasterPage("RightMasterPage");

            var otherMasterPages = _mifObjectModelContext.Pages.Where(p => p.PageType == "OtherMasterPage").ToList();

            foreach (Page page in otherMasterPages)
            {
                _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.MasterPage);
                ProcessPage(page);
                _contextInfoManager.PopContextAndStructureInfo();
            }
        }

        private void ProcessMasterPage(string masterPageName)
        {
            // The context is pushed and popped even when no page of this type exists, so the
            // context stack stays balanced either way.
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.MasterPage);

            Page masterPage = _mifObjectModelContext.Pages.FirstOrDefault(p => p.PageType == masterPageName);

            if (masterPage != null)
            {
                ProcessPage(masterPage);
            }

            _contextInfoManager.PopContextAndStructureInfo();
        }

        private void ProcessReferencePages()
        {
            IEnumerable<Page> referencePages = _mifObjectModelContext.Pages.Where(p => p.PageType == "ReferencePage");

            foreach (Page page in referencePages)
            {
                if (ShouldProcessReferencePage(page))
                {
                    _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.ReferencePage);

                    ProcessPage(page);

                    _contextInfoManager.PopContextAndStructureInfo();
                }
            }
        }

        private bool ShouldProcessReferencePage(Page page)
        {
            // Tags are compared exactly, with case, against these two fixed lists.
            string[] customReferencesPages = { "Reference", "TOC", "LOF", "LOT", "LOP", "APL", "LOM", "AML", "LOR", "IX", "AIX", "SIX", "IOM", "IOR" };
            string[] defaultReferencesPages = { "HTML", "Headings", "MasterPageMaps" };

            // With CustomizedPages, pages tagged with any name in either list are skipped; with
            // DefaultAndCustomizedPages, only the default names are skipped. A page tagged TOC is
            // skipped under the first and published under the second. Any other setting value
            // throws.
            switch (_frameMakerSettingsContext.CommonSettings.ReferencePageType)
            {
                case ReferencePageType.CustomizedPages:
                    return !customReferencesPages.Union(defaultReferencesPages).Contains(page.PageTag);
                case ReferencePageType.DefaultAndCustomizedPages:
                    return !defaultReferencesPages.Contains(page.PageTag);
                case ReferencePageType.AllPages:
                    return true;
                default:
                    throw new FileTypeSupportException("Invalid settings.");
            }
        }

        private void ProcessBodyPages()
        {
            IEnumerable<Page> bodyPages = _mifObjectModelContext.Pages.Where(p => p.PageType == "BodyPage");

            foreach (Page bodyPage in bodyPages)
            {
                ProcessPage(bodyPage);
            }
        }

        private void ProcessPage(Page page)
        {
            // Sorting works on a copy, so the page's own object order is left unchanged; objects
            // are published in the order CompareTo gives, not the order they appear in the file.
            List<IGraphicObject> graphicObjects = page.GraphicObjects.ToList();
            graphicObjects.Sort((a, b) => a.CompareTo(b));

            foreach (IGraphicObject graphicObject in graphicObjects)
            {
                _dispatcher.Publish(graphicObject);
            }
        }

        private void ProcessElementDefinitions()
        {
            // An empty catalog opens no ElementDefCatalog context.
            if (!_mifObjectModelContext.ElementDefCatalog.Any())
            {
                return;
            }

            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.ElementDefCatalog);

            foreach (ElementDef elementDef in _mifObjectModelContext.ElementDefCatalog)
            {
                _dispatcher.Publish(elementDef);
            }

            _contextInfoManager.PopContextAndStructureInfo();
        }

        private void StoreElementDefinitionsByTag()
        {
            Dictionary<string, ElementDef> elementDefinitionsByTag = _mifObjectModelProcessingContext.ElementDefinitionsByTag;

            foreach (ElementDef elementDef in _mifObjectModelContext.ElementDefCatalog)
            {
                // Definitions with a null or empty tag are left out; when two definitions share a
                // tag, the later one in the catalog replaces the earlier.
                if (!string.IsNullOrEmpty(elementDef.EdTag))
                {
                    elementDefinitionsByTag[elementDef.EdTag] = elementDef;
                }
            }
        }

        private void StoreHiddenConditionalParas()
        {
            // Only text rectangles on hidden pages are used; their ids select which paragraph
            // groups are scanned for hidden conditional text.
            IEnumerable<Page> hiddenPages = _mifObjectModelContext.Pages.Where(x => x.PageType == "HiddenPage");

            List<string> hiddenConditionalsIds = hiddenPages.SelectMany(x => x.GraphicObjects).OfType<TextRectangle>().Select(x => x.Id).ToList();
            foreach (string hiddenConditionalId in hiddenConditionalsIds)
            {
                ProcessTextRectId(hiddenConditionalId);
            }
        }

        private void ProcessTextRectId(string textRectangleId)
        {
            //taking only last 'key' not to get other hidden vars that might be in the same paragraph (eg. hv1 at the end of hv2)
            string key = null;
            // Holds the most recent conditional name seen and carries it to later paragraphs that
            // have none.
            string conditionals = null;

            // A rectangle with no paragraph grouped under its id has nothing to collect.
            // GroupTextFlowParasByTextRectangleId must run first.
            if (!_mifObjectModelProcessingContext.TextFlowParasByRectangleId.ContainsKey(textRectangleId))
            {
                return;
            }

            // The key survives from one paragraph to the next, so every paragraph after a start
            // marker is collected until an end marker is found. Markers -hv1 in A, none in B and =
            // in C put A, B and C under hv1, then the key is cleared.
            foreach (MifObjectModelProcessingContext.TextFlowPara paraFlow in _mifObjectModelProcessingContext.TextFlowParasByRectangleId[textRectangleId])
            {
                List<MifObjectModel.ParaLine> lines = paraFlow.Para.Contents.OfType<MifObjectModel.ParaLine>().ToList();
                if (lines.Count == 0)
                {
                    continue;
                }

                bool hasKey = false;
                List<IParaLineContent> contents = lines.SelectMany(x => x.Contents).ToList();

                // Only type 10 markers are read. A marker text starting with a minus sign sets the
                // key to the rest of the text, and one starting with an equals sign marks the end;
                // other first characters are ignored.
                foreach (Marker marker in contents.OfType<Marker>().Where(x => x.Type == "10"))
                {
                    switch (marker.Text[0])
                    {
                        case '-':
                            key = marker.Text.Substring(1);
                            break;
                        case '=':
                            hasKey = true;
                            break;
                    }
                }

                // The first conditional in the paragraph gives the name; without one, the name
                // from an earlier paragraph is kept.
                conditionals = contents.OfType<MifObjectModel.Conditional.Conditional>().FirstOrDefault()?.ToString() ?? conditionals;

                if (key != null)
                {
                    AddPara(key, conditionals, paraFlow.Para);
                }

                // The key is cleared only after AddPara, so the paragraph holding the end marker
                // is still collected.
                if (hasKey)
                {
                    key = null;
                }
            }
        }

        public void AddPara(string key, string conditionalName, Para para)
        {
            // The conditional name is fixed by the first paragraph added for a key; later names
            // for the same key are not stored.
            if (_mifObjectModelProcessingContext.ParasByHiddenConditionalId.TryGetValue(key, out ConditionalParas conditionalParas))
            {
                conditionalParas.Paras.Add(para);
            }
            else
            {
                _mifObjectModelProcessingContext.ParasByHiddenConditionalId.Add(key, new ConditionalParas(conditionalName, para));
            }
        }
    }
}
