/*
 * Supplies the routes for settings entities, resolved from a Container on the first Routes() call
 * and cached for every later call on the same instance. Routes() builds the list in a fixed order:
 * a colour scheme mapping route, a MarkEntityAsHandledRoute built with the KnownEntities names,
 * and a settings dispatch route. KnownEntities is static, so every instance passes the same array.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class SettingsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Null until the first Routes() call. After that it holds the one list this instance hands
        /// out, so later calls return the same object, and any change a caller makes to it is seen
        /// by later callers.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        /// <summary>
        /// Every route comes from this container. It is used only inside Routes(), not in the
        /// constructor.
        /// </summary>
        private readonly Container _container;

        /// <summary>
        /// Only stores the container and resolves nothing, so anything that goes wrong while
        /// resolving a route shows up on the first Routes() call instead.
        /// </summary>
        public SettingsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Entries stay in the order written, and consumers of the list see them in that
                // order. The two-type-argument Resolve passes KnownEntities as the string[]
                // argument for MarkEntityAsHandledRoute.
                _routes = new List<IRoute<Entity>>
                {
                   _container.Resolve<ColorSchemeMappingRoute>(),
                   _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                   _container.Resolve<SettingsDispatchRoute>()
                };
            }

            return _routes;
        }
       
        /// <summary>
        /// Prefixed element names (w:, w14:, sl12:) given to MarkEntityAsHandledRoute. How they are
        /// matched is decided by that route. The field is static, so it is set when the type
        /// initializes, before any instance can call Routes(); declaring it after that method does
        /// no harm. Only the field reference is readonly: the array elements can still be changed,
        /// and all instances share the same array. A new name should follow the existing
        /// prefix:localName form.
        /// </summary>
        private static readonly string[] KnownEntities = new[]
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
