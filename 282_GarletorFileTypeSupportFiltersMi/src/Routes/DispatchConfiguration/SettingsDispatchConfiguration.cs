/*
 * Provides the handler list for the settings part: ColorSchemeMappingRoute, then a
 * MarkEntityAsHandledRoute resolved with the long KnownEntities array, then SettingsDispatchRoute.
 * As in the theme dispatch configurations, the container is queried only on the first Routes call.
 * The resulting list is kept and handed back on every later call. KnownEntities makes up most of
 * the file; it holds settings element names that this configuration passes on as one array.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    /// <summary>
    /// Holds no state besides the container and the cached list, so after the first Routes call one
    /// instance answers every later call without further resolution.
    /// </summary>
    internal class SettingsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The container is only stored here; nothing is resolved until Routes runs.
        /// </summary>
        public SettingsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // A null _routes means the list has not been built; once set, it is never reset, so
            // later calls skip the container entirely.
            if (_routes == null)
            {
                // ColorSchemeMappingRoute sits ahead of the mark-as-handled step and
                // SettingsDispatchRoute sits last; every caller gets the handlers in this same
                // sequence.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<ColorSchemeMappingRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                    _container.Resolve<SettingsDispatchRoute>().Handle
                };
            }

            // Returns the cached instance itself, not a copy, so a caller that modifies the list
            // changes it for every later call.
            return _routes;
        }

        /// <summary>
        /// Source of the three handlers; it is kept so that resolution can wait until Routes is
        /// first called.
        /// </summary>
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Prefixed element names given to MarkEntityAsHandledRoute. Most use the "w:" prefix,
        /// while a few carry "w14:" or "sl12:". The prefix is part of each string, just as it is in
        /// the literal names the route classes compare against entity.Name.
        /// </summary>
        private static readonly string[] KnownEntities =
        {
            "w:activeWritingStyle",
            "w:alignBordersAndEdges",
            "w:alwaysMergeEmptyNamespaces",
            "w:alwaysShowPlaceholderText",
            "w:attachedSchema",
            "w:attachedTemplate",
            "w:autoFormatOverride",
            "w:autoHyphenation",
            "w:bookFoldPrinting",
            "w:bookFoldPrintingSheets",
            "w:bookFoldRevPrinting",
            "w:bordersDoNotSurroundFooter",
            "w:bordersDoNotSurroundHeader",
            "w:captions",
            "w:characterSpacingControl",
            "w:clickAndTypeStyle",
            "w:compact",
            "w14:conflictMode",
            "w:consecutiveHyphenLimit",
            "w:decimalSymbol",
            "w14:defaultImageDpi",
            "w:defaultTableStyle",
            "w:defaultTabStop",
            "w14:discardImageEditingData",
            "w:displayBackgroundShape",
            "w:displayHorizontalDrawingGridEvery",
            "w:displayVerticalDrawingGridEvery",
            "w14:docId",
            "w:documentProtection",
            "w:documentType",
            "w:docVars",
            "w:doNotAutoCompressPictures",
            "w:doNotDemarcateInvalidXml",
            "w:doNotDisplayPageBoundaries",
            "w:doNotEmbedSmartTags",
            "w:doNotHyphenateCaps",
            "w:doNotIncludeSubdocsInStats",
            "w:doNotShadeFormData",
            "w:doNotTrackFormatting",
            "w:doNotTrackMoves",
            "w:doNotUseMarginsForDrawingGridOrigin",
            "w:doNotValidateAgainstSchema",
            "w:drawingGridHorizontalOrigin",
            "w:drawingGridHorizontalSpacing",
            "w:drawingGridVerticalOrigin",
            "w:drawingGridVerticalSpacing",
            "w:embedSystemFonts",
            "w:embedTrueTypeFonts",
            "w:endnotePr",
            "w:evendAndOddHeaders",
            "w:footnotePr",
            "w:forceUpgrade",
            "w:formsDesign",
            "w:gutterAtTop",
            "w:hdrShapeDefaults",
            "w:hideGrammaticalErrors",
            "w:hideSpellingErrors",
            "w:hyphenationZone",
            "w:ignoreMixedContent",
            "w:linkStyles",
            "w:listSeparator",
            "w:mailMerge",
            "w:mathPr",
            "w:mirrorMargins",
            "w:noLineBreaksAfter",
            "w:noLineBreaksBefore",
            "w:noPunctuationKerning",
            "w:printFormsData",
            "w:printFractionalCharacterWidth",
            "w:printPostScriptOVertText",
            "w:printTwoOnOne",
            "w:proofState",
            "w:readModeInkLockDown",
            "w:removeDateAndTime",
            "w:removePersonalInformation",
            "w:revisionView",
            "w:rsids",
            "w:saveFormsData",
            "w:saveInvalidXml",
            "w:savePreviewPicture",
            "w:saveSubsetFonts",
            "w:saveThroughXslt",
            "w:saveXmlDataOnly",
            "sl12:schemaLibrary",
            "w:shapeDefaults",
            "w:showEnvelope",
            "w:showXMLTags",
            "w:smartTagType",
            "w:strictFirstAndLastChars",
            "w:styleLockQFSet",
            "w:styleLockTheme",
            "w:stylePaneFormatFilter",
            "w:stylePaneSortMethod",
            "w:summaryLength",
            "w:themeFontLang",
            "w:trackRevisions",
            "w:uiCompat97To2003",
            "w:updateFields",
            "w:useXSLTWhenSaving",
            "w:view",
            "w:writeProtection",
            "w:zoom"
        };
    }
}
