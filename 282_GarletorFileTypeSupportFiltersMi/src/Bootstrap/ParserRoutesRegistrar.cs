/*
 * Holds one private static factory delegate per parser route type, and the System import supplies
 * Func for them. Each delegate takes a Container and returns a value of its route type. No field
 * has an initializer, so each starts as null and must be assigned before it is invoked. Being
 * static, each field is a single slot for the whole application domain rather than for one
 * registrar instance, and being private, it can be read or assigned only by code within
 * ParserRoutesRegistrar's own declarations. All but one delegate take only the Container: the
 * MarkEntityAsHandledRoute factory also takes a string array, and the FileRootEntitiesRouter
 * factory returns a router rather than a route.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.FileRootEntity;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Style;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
	internal partial class ParserRoutesRegistrar 
	{
		/// <summary>
		/// Invoking this or any other slot here while it is still null throws
		/// NullReferenceException; the ?.Invoke form avoids the throw but hands back a null
		/// ScopeContextRoute instead, which the caller must then handle.
		/// </summary>
		private static Func<Container, ScopeContextRoute> scopeContextRouteFactory;

		/// <summary>
		/// The field fixes only the signature: the Container is passed straight to the stored
		/// delegate, and whether each call builds a fresh EntityBatchRoute or returns a shared one
		/// depends entirely on the delegate that was assigned.
		/// </summary>
		private static Func<Container, EntityBatchRoute> entityBatchRouteFactory;

		/// <summary>
		/// Func's result type parameter is covariant, so a method group or lambda whose return type
		/// derives from DispatchRoute can be stored here too; callers still receive the value typed
		/// as DispatchRoute.
		/// </summary>
		private static Func<Container, DispatchRoute> dispatchRouteFactory;

		private static Func<Container, BodyDispatchRoute> bodyDispatchRouteFactory;

		/// <summary>
		/// If Container is a reference type, Func's contravariant input also lets a delegate whose
		/// parameter is a base class or interface of Container be stored here, since any Container
		/// passed in satisfies that parameter.
		/// </summary>
		private static Func<Container, SimpleFieldDispatchRoute> simpleFieldDispatchRouteFactory;

		private static Func<Container, ComplexFieldRoute> complexFieldRouteFactory;

		/// <summary>
		/// ComplexFieldRoute and this without-translatable-content variant each have their own
		/// slot, so replacing one factory has no effect on the other; the same holds for each
		/// dispatch route and its matching route in this class.
		/// </summary>
		private static Func<Container, ComplexFieldWithoutTranslatableContentRoute> complexFieldWithoutTranslatableContentRouteFactory;

		private static Func<Container, ComplexFieldDispatchRoute> complexFieldDispatchRouteFactory;

		private static Func<Container, SimpleFieldRoute> simpleFieldRouteFactory;

		private static Func<Container, SimpleFieldWithoutTranslatableContentRoute> simpleFieldWithoutTranslatableContentRouteFactory;

		private static Func<Container, ParagraphDispatchRoute> paragraphDispatchRouteFactory;

		/// <summary>
		/// A delegate stored here stays reachable through the static field, so any objects its
		/// lambda captures are kept alive until the field is reassigned, set to null or the
		/// application domain unloads.
		/// </summary>
		private static Func<Container, ParagraphRoute> paragraphRouteFactory;

		private static Func<Container, TextRunDispatchRoute> textRunDispatchRouteFactory;

		private static Func<Container, TextRunRoute> textRunRouteFactory;

		private static Func<Container, ParagraphPropertiesDispatchRoute> paragraphPropertiesDispatchRouteFactory;

		private static Func<Container, RunPropertiesDispatchRoute> runPropertiesDispatchRouteFactory;

		private static Func<Container, EmbeddedObjectDispatchRoute> embeddedObjectDispatchRouteFactory;

		private static Func<Container, DrawingRunPropertiesDispatchRoute> drawingRunPropertiesDispatchRouteFactory;

		/// <summary>
		/// Exceptions thrown inside the stored delegate are not caught at the field; they surface
		/// unchanged wherever this factory is invoked to obtain a DrawingRunPropertiesRoute.
		/// </summary>
		private static Func<Container, DrawingRunPropertiesRoute> drawingRunPropertiesRouteFactory;

		private static Func<Container, DrawingDispatchRoute> drawingDispatchRouteFactory;

		private static Func<Container, InlineDispatchRoute> inlineDispatchRouteFactory;

		private static Func<Container, DrawingRoute> drawingRouteFactory;

		private static Func<Container, AnchorDispatchRoute> anchorDispatchRouteFactory;

		private static Func<Container, GraphicDispatchRoute> graphicDispatchRouteFactory;

		private static Func<Container, GraphicDataDispatchRoute> graphicDataDispatchRouteFactory;

		private static Func<Container, PictureDispatchRoute> pictureDispatchRouteFactory;

		/// <summary>
		/// Delegates combine with +=, and invoking a combined delegate runs every target in order
		/// but returns only the last one's result, so PictureRoute values built by earlier targets
		/// would be discarded.
		/// </summary>
		private static Func<Container, PictureRoute> pictureRouteFactory;

		private static Func<Container, OldPictureDispatchRoute> oldPictureDispatchRouteFactory;

		private static Func<Container, ShapeDispatchRoute> shapeDispatchRouteFactory;

		private static Func<Container, ShapeRoute> shapeRouteFactory;

		private static Func<Container, GroupDispatchRoute> groupDispatchRouteFactory;

		private static Func<Container, GroupRoute> groupRouteFactory;

		private static Func<Container, GroupShapeDispatchRoute> groupShapeDispatchRouteFactory;

		private static Func<Container, GroupShapeRoute> groupShapeRouteFactory;

		private static Func<Container, OldGroupDispatchRoute> oldGroupDispatchRouteFactory;

		private static Func<Container, OldGroupRoute> oldGroupRouteFactory;

		/// <summary>
		/// Reassigning a static field replaces it for every later reader, but a caller that has
		/// already copied the delegate into a local variable keeps invoking the old target.
		/// </summary>
		private static Func<Container, OldPictureRoute> oldPictureRouteFactory;

		private static Func<Container, CanvasDispatchRoute> canvasDispatchRouteFactory;

		private static Func<Container, CanvasRoute> canvasRouteFactory;

		private static Func<Container, DocPropertiesDispatchRoute> docPropertiesDispatchRouteFactory;

		private static Func<Container, DocPropertiesRoute> docPropertiesRouteFactory;

		private static Func<Container, NonVisualDrawingPropertiesDispatchRoute> nonVisualDrawingPropertiesDispatchRouteFactory;

		private static Func<Container, NonVisualDrawingPropertiesRoute> nonVisualDrawingPropertiesRouteFactory;

		/// <summary>
		/// As far as these fields are concerned, DiagramPointNonVisualDrawingPropertiesRoute and
		/// NonVisualDrawingPropertiesRoute are separate types: a factory for one fits the other's
		/// slot only if one type derives from the other.
		/// </summary>
		private static Func<Container, DiagramPointNonVisualDrawingPropertiesRoute> diagramPointNonVisualDrawingPropertiesRouteFactory;

		private static Func<Container, SetEntityHandledRoute> setEntityHandledRouteFactory;

		private static Func<Container, SignatureLineRoute> signatureLineRouteFactory;

		private static Func<Container, OldShapeDispatchRoute> oldShapeDispatchRouteFactory;

		private static Func<Container, OldShapeRoute> oldShapeRouteFactory;

		private static Func<Container, OldShapeRepresentationsDispatchRoute> oldShapeRepresentationsDispatchRouteFactory;

		private static Func<Container, OldShapeRepresentationsRoute> oldShapeRepresentationsRouteFactory;

		private static Func<Container, TextBoxContentDispatchRoute> textBoxContentDispatchRouteFactory;

		/// <summary>
		/// If a slot may be reassigned on another thread, copy it into a local before the null
		/// check and the call, because two separate reads of the field can see two different
		/// delegates, or null on the second read.
		/// </summary>
		private static Func<Container, AlternateContentDispatchRoute> alternateContentDispatchRouteFactory;

		private static Func<Container, AlternateContentRoute> alternateContentRouteFactory;

		private static Func<Container, AlternateContentChoiceDispatchRoute> alternateContentChoiceDispatchRouteFactory;

		private static Func<Container, AlternateContentFallbackDispatchRoute> alternateContentFallbackDispatchRouteFactory;

		private static Func<Container, AlternateContentFallbackRoute> alternateContentFallbackRouteFactory;

		/// <summary>
		/// Delegate equality compares target and method, so == reliably detects that this slot
		/// holds a given method group, while two separately written lambdas with identical bodies
		/// may compare unequal.
		/// </summary>
		private static Func<Container, FormattingRoute> formattingRouteFactory;

		private static Func<Container, DrawingFormattingRoute> drawingFormattingRouteFactory;

		private static Func<Container, TextRoute> textRouteFactory;

		private static Func<Container, TabRoute> tabRouteFactory;

		private static Func<Container, PositionalTabRoute> positionalTabRouteFactory;

		private static Func<Container, TableDispatchRoute> tableDispatchRouteFactory;

		private static Func<Container, TableRowDispatchRoute> tableRowDispatchRouteFactory;

		private static Func<Container, TableCellDispatchRoute> tableCellDispatchRouteFactory;

		private static Func<Container, FieldCodeTextRoute> fieldCodeTextRouteFactory;

		private static Func<Container, SymbolRoute> symbolRouteFactory;

		private static Func<Container, EndnoteReferenceRoute> endnoteReferenceRouteFactory;

		private static Func<Container, FootnoteReferenceRoute> footnoteReferenceRouteFactory;

		/// <summary>
		/// This is the only two-argument factory here: callers pass the Container first and the
		/// string array second. The array reference goes to the delegate as given, so a null or
		/// empty array reaches it unchanged and its meaning is up to that delegate.
		/// </summary>
		private static Func<Container, string[], MarkEntityAsHandledRoute> markEntityAsHandledRouteFactory;

		/// <summary>
		/// Unlike the factory just above, this one takes no array, so the two slots have different
		/// delegate types and a delegate written for one cannot be stored in the other.
		/// </summary>
		private static Func<Container, MarkWhitespaceAsHandledRoute> markWhitespaceAsHandledRouteFactory;

		private static Func<Container, BreakRoute> breakRouteFactory;

		private static Func<Container, DrawingBreakDispatchRoute> drawingBreakDispatchRouteFactory;

		private static Func<Container, DrawingBreakRoute> drawingBreakRouteFactory;

		private static Func<Container, CarriageReturnRoute> carriageReturnRouteFactory;

		private static Func<Container, DiagramDataModelRoute> diagramDataModelRouteFactory;

		private static Func<Container, DiagramConnectionListDispatchRoute> diagramConnectionListDispatchRouteFactory;

		private static Func<Container, DiagramConnectionRoute> diagramConnectionRouteFactory;

		private static Func<Container, DrawingDataModelExtensionBlockRoute> drawingDataModelExtensionBlockRouteFactory;

		private static Func<Container, DrawingPersistLayoutDispatchRoute> drawingPersistLayoutDispatchRouteFactory;

		private static Func<Container, DrawingShapeTreeDispatchRoute> drawingShapeTreeDispatchRouteFactory;

		private static Func<Container, DrawingShapeDispatchRoute> drawingShapeDispatchRouteFactory;

		private static Func<Container, DrawingShapePropertiesDispatchRoute> drawingShapePropertiesDispatchRouteFactory;

		private static Func<Container, HyphenRoute> hyphenRouteFactory;

		/// <summary>
		/// A Func cannot be assigned from a different named delegate type even with the same
		/// signature; a custom delegate returning NotHandledElementRoute must be wrapped in a
		/// lambda or passed as its Invoke method group.
		/// </summary>
		private static Func<Container, NotHandledElementRoute> notHandledElementRouteFactory;

		private static Func<Container, SaveParagraphPropertiesInnerXmlToContextRoute> saveParagraphPropertiesInnerXmlToContextRouteFactory;

		private static Func<Container, ParagraphStyleRoute> paragraphStyleRouteFactory;

		private static Func<Container, ExtractStyleRoute> extractStyleRouteFactory;

		private static Func<Container, MarkParagraphAsListItemRoute> markParagraphAsListItemRouteFactory;

		/// <summary>
		/// The document, header, footer, core properties and styles file root factories are
		/// separate slots; assigning one does not fill the others, so each must be set before its
		/// own use.
		/// </summary>
		private static Func<Container, DocumentFileRootDispatchRoute> documentFileRootDispatchRouteFactory;

		private static Func<Container, HeaderFileRootDispatchRoute> headerFileRootDispatchRouteFactory;

		private static Func<Container, AddExtractedStyleInCollectionRoute> addExtractedStyleInCollectionRouteFactory;

		private static Func<Container, StyleAttributesRoute> styleAttributesRouteFactory;

		private static Func<Container, CorePropertiesRoute> corePropertiesRouteFactory;

		private static Func<Container, ReadStyleNameRoute> readStyleNameRouteFactory;

		private static Func<Container, RunPropertiesInStyleRoute> runPropertiesInStyleRouteFactory;

		private static Func<Container, ExtractHiddenPropertyValueRoute> extractHiddenPropertyValueRouteFactory;

		private static Func<Container, MarkStylesChildrenAsHandledRoute> markStylesChildrenAsHandledRouteFactory;

		private static Func<Container, BidiOverrideAndEmbeddedRoute> bidiOverrideAndEmbeddedRouteFactory;

		private static Func<Container, EndnotesDispatchRoute> endnotesDispatchRouteFactory;

		private static Func<Container, FootnotesDispatchRoute> footnotesDispatchRouteFactory;

		private static Func<Container, EndnoteDispatchRoute> endnoteDispatchRouteFactory;

		private static Func<Container, FootnoteDispatchRoute> footnoteDispatchRouteFactory;

		private static Func<Container, EndnoteRoute> endnoteRouteFactory;

		private static Func<Container, FootnoteRoute> footnoteRouteFactory;

		private static Func<Container, HyperlinkDispatchRoute> hyperlinkDispatchRouteFactory;

		private static Func<Container, HyperlinkOnClickRoute> hyperlinkOnClickRouteFactory;

		private static Func<Container, SmartTagDispatchRoute> smartTagDispatchRouteFactory;

		private static Func<Container, MarkSmartTagChildrenAsHandledRoute> markSmartTagChildrenAsHandledRouteFactory;

		private static Func<Container, HyperlinkRoute> hyperlinkRouteFactory;

		private static Func<Container, RelationshipsDispatchRoute> relationshipsDispatchRouteFactory;

		private static Func<Container, RelationshipRoute> relationshipRouteFactory;

		private static Func<Container, FooterFileRootDispatchRoute> footerFileRootDispatchRouteFactory;

		private static Func<Container, CorePropertiesFileRootDispatchRoute> corePropertiesFileRootDispatchRouteFactory;

		private static Func<Container, StylesFileRootDispatchRoute> stylesFileRootDispatchRouteFactory;

		private static Func<Container, RunPropertiesDefaultStyleRoute> runPropertiesDefaultStyleRouteFactory;

		/// <summary>
		/// Its result type is FileRootEntitiesRouter, the only one here whose name does not end in
		/// Route, so any generic handling of these slots must take that type as its argument.
		/// </summary>
		private static Func<Container, FileRootEntitiesRouter> fileRootEntitiesRouterFactory;

		private static Func<Container, CommentRangeRoute> commentRangeRouteFactory;

		private static Func<Container, CommentsDispatchRoute> commentsDispatchRouteFactory;

		private static Func<Container, CommentDispatchRoute> commentDispatchRouteFactory;

		private static Func<Container, CommentRoute> commentRouteFactory;

		private static Func<Container, BookmarkRoute> bookmarkRouteFactory;

		private static Func<Container, DeletedRunContentDispatchRoute> deletedRunContentDispatchRouteFactory;

		private static Func<Container, InsertedRunContentDispatchRoute> insertedRunContentDispatchRouteFactory;

		private static Func<Container, DeletedRunContentRoute> deletedRunContentRouteFactory;

		private static Func<Container, InsertedRunContentRoute> insertedRunContentRouteFactory;

		private static Func<Container, ParagraphUnitProcessedRoute> paragraphUnitProcessedRouteFactory;

		/// <summary>
		/// The static fields themselves hold no per-call state; if a delegate caches a route such
		/// as a ParagraphSkippedRoute in its closure, that one value is shared by every caller of
		/// the slot.
		/// </summary>
		private static Func<Container, ParagraphSkippedRoute> paragraphSkippedRouteFactory;

		private static Func<Container, CommentReferenceRoute> commentReferenceRouteFactory;

		private static Func<Container, ReferenceContentRoute> referenceContentRouteFactory;

		/// <summary>
		/// Declaration order has no runtime effect here: fields without initializers are all null
		/// once the type is initialized, so the theme slots may be assigned in any order relative
		/// to the rest.
		/// </summary>
		private static Func<Container, ThemeDispatchRoute> themeDispatchRouteFactory;

		private static Func<Container, ThemeElementsDispatchRoute> themeElementsDispatchRouteFactory;

		private static Func<Container, ColorSchemeDispatchRoute> colorSchemeDispatchRouteFactory;

		private static Func<Container, FontSchemeDispatchRoute> fontSchemeDispatchRouteFactory;

		private static Func<Container, ColorSchemeRoute> colorSchemeRouteFactory;

		private static Func<Container, MajorFontRoute> majorFontRouteFactory;

		private static Func<Container, MinorFontRoute> minorFontRouteFactory;

		/// <summary>
		/// A lambda stored here that ignores its argument must still declare one Container
		/// parameter, for example with a discard, because the slot's delegate type requires exactly
		/// that signature.
		/// </summary>
		private static Func<Container, DiagramRoute> diagramRouteFactory;

		private static Func<Container, DiagramDataModelDispatchRoute> diagramDataModelDispatchRouteFactory;

		private static Func<Container, DiagramPointDispatchRoute> diagramPointDispatchRouteFactory;

		private static Func<Container, DiagramPointListDispatchRoute> diagramPointListDispatchRouteFactory;

		private static Func<Container, DiagramPointExtensionListDispatchRoute> diagramPointExtensionListDispatchRouteFactory;

		private static Func<Container, DiagramPointExtensionDispatchRoute> diagramPointExtensionDispatchRouteFactory;

		private static Func<Container, DiagramPointNonVisualDrawingPropertiesDispatchRoute> diagramPointNonVisualDrawingPropertiesDispatchRouteFactory;

		private static Func<Container, DiagramShapePropertiesDispatchRoute> diagramShapePropertiesDispatchRouteFactory;

		private static Func<Container, DiagramTextBodyDispatchRoute> diagramTextBodyDispatchRouteFactory;

		private static Func<Container, DiagramPropertySetDispatchRoute> diagramPropertySetDispatchRouteFactory;

		private static Func<Container, DiagramStyleDispatchRoute> diagramStyleDispatchRouteFactory;

		private static Func<Container, DrawingFontReferenceRoute> drawingFontReferenceRouteFactory;

		private static Func<Container, DrawingParagraphDispatchRoute> drawingParagraphDispatchRouteFactory;

		private static Func<Container, DrawingParagraphRoute> drawingParagraphRouteFactory;

		private static Func<Container, DiagramPointRoute> diagramPointRouteFactory;

		private static Func<Container, DrawingParagraphPropertiesRoute> drawingParagraphPropertiesRouteFactory;

		private static Func<Container, DrawingParagraphPropertiesDispatchRoute> drawingParagraphPropertiesDispatchRouteFactory;

		private static Func<Container, DrawingRunDispatchRoute> drawingRunDispatchRouteFactory;

		private static Func<Container, DrawingRunRoute> drawingRunRouteFactory;

		private static Func<Container, DrawingShapeRoute> drawingShapeRouteFactory;

		private static Func<Container, DrawingTextRoute> drawingTextRouteFactory;

		/// <summary>
		/// If Container is a class, the factory receives a reference to it, so whatever the
		/// delegate reads from it reflects the Container's state at the moment of the call, not
		/// when the factory was assigned.
		/// </summary>
		private static Func<Container, SettingsDispatchRoute> settingsDispatchRouteFactory;

		private static Func<Container, ColorSchemeMappingRoute> colorSchemeMappingRouteFactory;

		private static Func<Container, ObjectPositionRoute> objectPositionRouteFactory;

		private static Func<Container, Objects2DTransformDispatchRoute> objects2DTransformDispatchRouteFactory;

		private static Func<Container, ShapePropertiesDispatchRoute> shapePropertiesDispatchRouteFactory;

		private static Func<Container, ShapeGroupPropertiesDispatchRoute> shapeGroupPropertiesDispatchRouteFactory;

		private static Func<Container, ShapePicturePropertiesDispatchRoute> shapePicturePropertiesDispatchRouteFactory;

		private static Func<Container, AbsolutePositionOffsetRoute> absolutePositionOffsetRouteFactory;

		/// <summary>
		/// The field's type does not stop a factory from returning null instead of a
		/// StructuredDocumentTagDispatchRoute, and such a null is passed on to the caller as is.
		/// </summary>
		private static Func<Container, StructuredDocumentTagDispatchRoute> structuredDocumentTagDispatchRouteFactory;

		private static Func<Container, StructuredDocumentTagContentDispatchRoute> structuredDocumentTagContentDispatchRouteFactory;

		private static Func<Container, ListContentControlDispatchRoute> listContentControlDispatchRouteFactory;

		private static Func<Container, StructuredDocumentTagContentRoute> structuredDocumentTagContentRouteFactory;

		private static Func<Container, SaveStructuredDocumentTagContentInnerXmlToContextRoute> saveStructuredDocumentTagContentInnerXmlToContextRouteFactory;

		private static Func<Container, SaveStructuredDocumentTagInnerXmlToContextRoute> saveStructuredDocumentTagInnerXmlToContextRouteFactory;

		private static Func<Container, StructuredDocumentTagRoute> structuredDocumentTagRouteFactory;

		private static Func<Container, ListItemRoute> listItemRouteFactory;

		private static Func<Container, TagRoute> tagRouteFactory;

		private static Func<Container, TitleRoute> titleRouteFactory;

		private static Func<Container, DataBindingRoute> dataBindingRouteFactory;

		private static Func<Container, ContentControlLockingSettingRoute> contentControlLockingSettingRouteFactory;

		private static Func<Container, RelativeAlignmentRoute> relativeAlignmentRouteFactory;

		private static Func<Container, RemoveEmptyTagRoute> removeEmptyTagRouteFactory;

		private static Func<Container, OfficeMathParagraphRoute> officeMathParagraphRouteFactory;

		private static Func<Container, OfficeMathParagraphDispatchRoute> officeMathParagraphDispatchRouteFactory;

		private static Func<Container, OfficeMathRoute> officeMathRouteFactory;

		private static Func<Container, OfficeMathDispatchRoute> officeMathDispatchRouteFactory;

		private static Func<Container, MathRunDispatchRoute> mathRunDispatchRouteFactory;

		/// <summary>
		/// None of these fields is readonly, so code in the class can reassign any of them at any
		/// time, not only during type initialization, and every later invocation uses the newest
		/// delegate.
		/// </summary>
		private static Func<Container, DeletedRangeStartRoute> deletedRangeStartRouteFactory;

		private static Func<Container, DeletedRangeEndRoute> deletedRangeEndRouteFactory;

		private static Func<Container, InsertedRangeStartRoute> insertedRangeStartRouteFactory;

		private static Func<Container, InsertedRangeEndRoute> insertedRangeEndRouteFactory;

		private static Func<Container, SaveSdtContentOpeningXmlRoute> saveSdtContentOpeningXmlRouteFactory;

		private static Func<Container, DateRoute> dateRouteFactory;

		private static Func<Container, CheckBoxStructureDocumentTagRoute> checkBoxStructureDocumentTagRouteFactory;

		private static Func<Container, ComboBoxContentControlRoute> comboBoxContentControlRouteFactory;

		private static Func<Container, DropDownListContentControlRoute> dropDownListContentControlRouteFactory;

		private static Func<Container, PictureStructuredDocumentTagRoute> pictureStructuredDocumentTagRouteFactory;

		private static Func<Container, ShowingPlaceholderRoute> showingPlaceholderRouteFactory;

		/// <summary>
		/// EmbeddedObjectRoute has a slot separate from the embedded object dispatch factory
		/// declared earlier, so a change to how embedded object routes are created must be made in
		/// each slot that needs it.
		/// </summary>
		private static Func<Container, EmbeddedObjectRoute> embeddedObjectRouteFactory;

		/// <summary>
		/// Adding a route type means declaring another field of this Func shape and, if the type
		/// sits in a namespace not yet imported, a matching using directive at the top, since every
		/// route type here is named without qualification.
		/// </summary>
		private static Func<Container, SaveEmbeddedObjectInnerXmlRoute> saveEmbeddedObjectInnerXmlRouteFactory;
	}
}
