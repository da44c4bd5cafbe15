using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.DesktopEditor.EditorApi;

/// <summary>
/// Double-dispatch visitor over the four edit operation kinds; adding an operation kind means
/// adding a method here and updating every implementor.
/// </summary>
public interface IEditOperationVisitor
{
    /// <summary>
    /// Called for an operation that removes a node from the document tree.
    /// </summary>
    void VisitDeleteNodeOperation(IDeleteNodeOperation operation);
    /// <summary>
    /// Called for an operation that adds a node, which is carried on the operation's Node property.
    /// </summary>
    void VisitInsertNodeOperation(IInsertNodeOperation operation);
    /// <summary>
    /// Called for an operation that alters the text of an existing node.
    /// </summary>
    void VisitChangeTextOperation(IChangeTextOperation operation);
    /// <summary>
    /// Called for an operation that toggles whether a start or end node is a ghost, matching
    /// IStartEndNode.IsGhost.
    /// </summary>
    void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation);
}

/// <summary>
/// A tree node type that represents physical file in a framework document tree
/// </summary>
public interface IFileContainerNode : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable
{
    /// <summary>
    /// This node is a descendant of the file node and provides file properties (eg. encoding, etc),
    /// or null if file properties do not exist within this document.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties FileProperties { get; }
}

/// <summary>
/// A find session that walks matches within Range; Finished and MatchFound describe the state left
/// by the last NextMatch call.
/// </summary>
public interface IFind
{
    /// <summary>
    /// The content range being searched; UpdateRangeFrom and UpdateRangeUpTo narrow or move its
    /// ends while the search is live.
    /// </summary>
    ContentRange Range { get; }

    /// <summary>
    /// The options in force for this search, such as case sensitivity and whole-word matching.
    /// </summary>
    IFindProperties Properties { get; }

    /// <summary>
    /// The pattern or literal being searched for, interpreted according to Properties.Type.
    /// </summary>
    string Text { get; }

    /// <summary>
    /// True once the search has run past the end of Range; further NextMatch calls have nothing
    /// left to scan.
    /// </summary>
    bool Finished { get; }

    /// <summary>
    /// Reflects only the most recent NextMatch call, so MatchRange and Match are meaningful only
    /// while this is true.
    /// </summary>
    bool MatchFound { get; }

    /// <summary>
    /// The document range covered by the current match, as opposed to Range, which is the whole
    /// search area.
    /// </summary>
    ContentRange MatchRange { get; }

    /// <summary>
    /// The System.Text.RegularExpressions match for the current hit, giving access to groups and
    /// captured text.
    /// </summary>
    Match Match { get; }

    /// <summary>
    /// Advances to the next match and returns whether one was found, updating MatchFound,
    /// MatchRange and Match.
    /// </summary>
    bool NextMatch();

    /// <summary>
    /// Moves the start of the search range to the given position, for example after the document
    /// changes ahead of the current match.
    /// </summary>
    void UpdateRangeFrom(Position from);

    /// <summary>
    /// Moves the end of the search range to the given position, limiting how far later NextMatch
    /// calls may scan.
    /// </summary>
    void UpdateRangeUpTo(Position upTo);
}

/// <summary>
/// Search options read by IFind; all members are read-only, so they are fixed for the whole search.
/// </summary>
public interface IFindProperties
{
    /// <summary>
    /// Selects how IFind.Text is interpreted.
    /// </summary>
    FindType Type { get; }

    /// <summary>
    /// When false, letters that differ only in case count as matches.
    /// </summary>
    bool CaseSensitive { get; }

    /// <summary>
    /// When true, a hit must not be joined to surrounding word characters.
    /// </summary>
    bool MatchWholeWord { get; }
}

/// <summary>
/// Represents a framework document which is directly supported by Garletor.DesktopEditor.ControlEditor.
///
/// This is similar to an <see cref="ISegmentDocument"/> in that a framework document represents
/// access to the physical binary data.
///
/// However a framework document is more powerful than an <see cref="ISegmentDocument"/>
/// in that it supports the full set of operations for transforming a source
/// and target document and continually preserves underlying relationships
/// among neighbouring words.
/// </summary>
public interface IFrameworkDocument : IAbstractFrameworkDocument, IDocument, IDisposable
{
    /// <summary>
    /// Is the language in the document the source (true) or target (false)?
    /// </summary>
    bool IsSource { get; }

    /// <summary>
    /// The document containing this framework document.
    /// </summary>
    IBilingualDocument ParentDocument { get; }

    /// <summary>
    /// The root container node in the document tree.
    /// </summary>
    IDocumentContainerNode RootContainer { get; }

    /// <summary>
    /// Wraps the document's active range with the quick tag and returns the range the tagged
    /// content ends up covering.
    /// </summary>
    ContentRange ApplyQuickTagToActiveRange(Garletor.FileTypeSupport.Framework.IntegrationApi.IQuickTag quickTag);
    /// <summary>
    /// Looks up one paragraph container by its id; GetParagraphs exists because one id may map to
    /// several containers.
    /// </summary>
    IParagraphUnitContainerNode GetParagraph(Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId id);
    /// <summary>
    /// Returns every paragraph container that shares the given id.
    /// </summary>
    List<IParagraphUnitContainerNode> GetParagraphs(Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId id);
    /// <summary>
    /// A segment is addressed by both its paragraph id and its segment id, because a segment id
    /// alone is looked up within a paragraph.
    /// </summary>
    ISegmentContainerNode GetSegment(Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId paragraphId, Garletor.FileTypeSupport.Framework.NativeApi.SegmentId segmentId);
    /// <summary>
    /// Splits the tags in the given container into the form this document tree stores.
    /// </summary>
    void SplitTagsToContainer(IAbstractContainerNode splitContainer);
}

/// <summary>
/// A control for editing <see cref="IFrameworkDocument"/>s
/// </summary>
public interface IFrameworkEditControl : IAbstractFrameworkEditControl, IEditControl, IControl,
    IDisposable, ISynchronizableLayout
{
    /// <summary>
    /// Raised whenever the row structure is rebuilt, either because the document has fundamentally changed or because
    /// the editor is resizing itself.
    /// </summary>
    event EventHandler<RowsChangedEventArgs> RowStructureRebuilt;

    /// <summary>
    /// Raised when the selection (or the caret) moves.
    /// </summary>
    event EventHandler<SelectionChangedEventArgs> SelectionChanged;

    /// <summary>
    /// True when this control presents the source side of the side-by-side pair, false for the
    /// target side.
    /// </summary>
    bool IsSource { get; }

    /// <summary>
    /// When true, the source side may be edited even in states where it would otherwise be
    /// read-only.
    /// </summary>
    bool CanAlwaysEditSource { get; set; }

    /// <summary>
    /// The current document that the control is managing and presenting.
    /// </summary>
    IFrameworkDocument Document { get; set; }

    /// <summary>
    /// Is background layout enabled?
    /// </summary>
    bool EnableBackgroundLayout { get; set; }

    /// <summary>
    /// Editor will handle displaying a vertical scrollbar when necessary.
    /// </summary>
    bool MayHaveVScrollBar { get; set; }

    /// <summary>
    /// Should the paragraph boundaries be marked with a line?
    /// </summary>
    bool ShowParagraphBoundaries { get; set; }

    /// <summary>
    /// Should the row boundaries be marked with a line?
    /// </summary>
    bool ShowRowBoundaries { get; set; }

    /// <summary>
    /// Should shaded segments be displayed with shading?
    /// </summary>
    bool ShadeRows { get; set; }

    /// <summary>
    /// Should the editor control implement revisions?
    /// </summary>
    bool TrackChanges { get; set; }

    /// <summary>
    /// Are we operating in TQA mode?
    /// 
    /// In TQA mode TQA markers are highlighted and users may manage TQAs.
    /// </summary>
    bool TQAMode { get; set; }

    /// <summary>
    /// Gets whether or not the control has the Windows input focus.
    /// </summary>
    bool Focused { get; }

    /// <summary>
    /// The selection-based counterpart of IFrameworkDocument.ApplyQuickTagToActiveRange.
    /// </summary>
    void ApplyQuickTagToSelection(Garletor.FileTypeSupport.Framework.IntegrationApi.IQuickTag quickTag);
    /// <summary>
    /// Accepts every revision in the document; RejectAllDocumentRevisions is its inverse.
    /// </summary>
    void ApplyAllDocumentRevisions();
    /// <summary>
    /// Discards every revision in the document, restoring the content from before tracked changes.
    /// </summary>
    void RejectAllDocumentRevisions();
    /// <summary>
    /// Like ApplyAllDocumentRevisions, but limited to revisions touching the current selection.
    /// </summary>
    void ApplyRevisionsAtSelection();
    /// <summary>
    /// Like RejectAllDocumentRevisions, but limited to revisions touching the current selection.
    /// </summary>
    void RejectRevisionsAtSelection();
    /// <summary>
    /// Marks the selected content as locked; IsLockProtectionEnforced controls whether that lock
    /// blocks editing.
    /// </summary>
    void LockSelection();
    /// <summary>
    /// Removes the lock from the selected content.
    /// </summary>
    void UnlockSelection();
    /// <summary>
    /// Shortens the selection at its end, for example to drop trailing content from the selection.
    /// </summary>
    void TrimSelectionEnd();
    /// <summary>
    /// Reports whether locked content is currently protected from editing.
    /// </summary>
    bool IsLockProtectionEnforced();
    /// <summary>
    /// Reports whether revision protection is on; it is toggled with SetRevisionProtectionEnforced.
    /// </summary>
    bool IsRevisionProtectionEnforced();
    /// <summary>
    /// Switches revision protection on or off.
    /// </summary>
    void SetRevisionProtectionEnforced(bool isEnforced);

    /// <summary>
    /// Reports whether the given range falls on locked content, so callers can check before
    /// changing it.
    /// </summary>
    bool IsLockedRange(ContentRange range);

    /// <summary>
    /// Removes tags in the range that are not displayed.
    /// </summary>
    void CleanHiddenTags(ContentRange range);

    /// <summary>
    /// Joins adjacent tags in the range that are the same, so back-to-back identical formatting
    /// becomes one tag pair.
    /// </summary>
    void MergeIdenticalNeighboringTags(ContentRange range);

    /// <summary>
    /// Removes formatting tags from the current selection but keeps its text.
    /// </summary>
    void RemoveFormattingFromSelection();

    /// <summary>
    /// Expands an empty selection to the word around the caret; returns false when no word could be
    /// found.
    /// </summary>
    bool MoveEmptySelectionToSpanSurroundingWord();

    /// <summary>
    /// Grows the selection one row upward, rows being those described by IRowInfo.
    /// </summary>
    void ExtendSelectionToPreviousRow();

    /// <summary>
    /// Grows the selection one row downward.
    /// </summary>
    void ExtendSelectionToNextRow();

    /// <summary>
    /// Deletes from the caret to the end of the current row.
    /// </summary>
    void DeleteToEndOfRow();

    /// <summary>
    /// Deletes from the caret up to the next tag.
    /// </summary>
    void DeleteToNextTag();
    /// <summary>
    /// Sets the text direction of one paragraph, which affects layout and the rtl flag used when
    /// drawing tags.
    /// </summary>
    void ChangeParagraphTextDirection(Garletor.FileTypeSupport.Framework.BilingualApi.IParagraph paragraph, Garletor.FileTypeSupport.Framework.Direction textDirection);

    /// <summary>
    /// Rebuilds all rows and raises RowStructureRebuilt.
    /// </summary>
    void RebuildRowStructure();

    /// <summary>
    /// Turns delayed segment activation on or off.
    /// </summary>
    void SetDelayedSegmentActivation(
        bool on);

    /// <summary>
    /// Tells the control that text was changed by code, not by typing, passing the inserted text.
    /// </summary>
    void NotifyAutomaticTextChange(string changedText);
    /// <summary>
    /// Highlights every occurrence of text; isRegularExpression makes it a pattern and
    /// caseSensitive applies to both forms.
    /// </summary>
    void SetHighlightedText(string text, bool caseSensitive, bool isRegularExpression);
    /// <summary>
    /// Clears highlights set by SetHighlightedText.
    /// </summary>
    void RemoveFilteringHighlights();
}

/// <summary>
/// The operation that IEditOperationVisitor.VisitInsertNodeOperation receives; Node is the node
/// being added.
/// </summary>
public interface IInsertNodeOperation : IAbstractEditOperation
{
    /// <summary>
    /// The node to insert; it is settable so the operation can be filled in after it is created.
    /// </summary>
    INode Node { get; set; }
}

/// <summary>
/// An interactive custom column that also supports accessibility features.
/// </summary>
public interface IInteractiveAccessibleCustomColumn
    :
        IInteractiveCustomColumn
{
    /// <summary>
    /// Called before the AccessibilityObject is about to fetch its cell names and values.
    /// </summary>
    /// <param name="row"></param>
    /// <returns>Accessibility details for the cell.</returns>
    IList<string> GetAccessibilityDetails(IRowInfo row);
}

/// <summary>
/// A custom class that can respond to "mouse" inputs.
/// </summary>
/// <remarks>
/// For interactive columns, the IsEditable property is ignored and should always return false.
/// </remarks>
public interface IInteractiveCustomColumn
    :
        ICustomColumn
{
    /// <summary>
    /// Raised when the cell content changes so that the grid will redraw.
    /// </summary>
    event EventHandler<CustomColumnContentChangedEventArgs> ContentChanged;

    /// <summary>
    /// Returns flags which declares which events this column wishes to be informed about.
    /// </summary>
    InteractiveEventFlags EventFlags { get; }

    /// <summary>
    /// Called when the user clicks the mouse button on a cell.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="e"></param>
    void OnCellMouseDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e);

    /// <summary>
    /// Called when the user double clicks the mouse on a cell.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="e"></param>
    void OnCellMouseDoubleClick(IRowInfo row, Rectangle cellBounds, MouseEventArgs e);

    /// <summary>
    /// Called when the user releases the mouse button on a cell.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="e"></param>
    void OnCellMouseUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e);

    /// <summary>
    /// Called when the user moves the mouse on a cell.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="e"></param>
    void OnCellMouseMove(IRowInfo row, Rectangle cellBounds, MouseEventArgs e);

    /// <summary>
    /// Called when the user clicks the right mouse button on a cell.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="e"></param>
    void OnCellMouseRightDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e);

    /// <summary>
    /// Called when the user releases the right mouse button on a cell.
    /// Normally we would raise the context menu here, if the column has one.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="e"></param>
    void OnCellMouseRightUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e);

    /// <summary>
    /// Called when the mouse enters the indicated cell. If the cell is already dirty, then leavingRow will be null.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="leavingRow"></param>
    /// <param name="leavingCellBounds"></param>
    void OnCellMouseEntering(IRowInfo row, Rectangle cellBounds, IRowInfo leavingRow, Rectangle leavingCellBounds);

    /// <summary>
    /// Called when the mouse leaves the indicated cell. If a cell is already dirty, then enteringRow, will always be null and
    /// enteringCellBounds will be an empty rectangle. Also note that if the mouse is entering another cell which is on a row
    /// within the same panel (main text or segment grid), that OnCellMouseEntering will be called, not this method.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellBounds"></param>
    /// <param name="enteringRow"></param>
    /// <param name="enteringCellBounds"></param>
    void OnCellMouseLeaving(IRowInfo row, Rectangle cellBounds, IRowInfo enteringRow, Rectangle enteringCellBounds);
}

/// <summary>
/// For synchronizing the scroll positions and row heights of the <see cref="ISynchronizableLayout"/>s being managed.
/// </summary>
public interface ILayoutSynchronizer
{
    /// <summary>
    /// Gets whether or not synchronization is suspended.
    /// </summary>
    bool IsSynchronizationSuspended { get; }

    /// <summary>
    /// Call this when the specified cell's height has changed.
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="newHeight"></param>
    /// <param name="layout"></param>
    void CellHeightChanged(ISynchronizableCell cell, int newHeight, ISynchronizableLayout layout);

    /// <summary>
    /// Gets the height to use for the row of the indicated cell.
    /// NOTE: this operation cannot fail, so cell.Row and layout
    /// shouldn't be null. If this method is called when those values
    /// are uninitialized, an exception will be thrown.
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="layout"></param>
    /// <returns></returns>
    int GetRowHeight(ISynchronizableCell cell, ISynchronizableLayout layout);

    /// <summary>
    /// Registers a cell with the layout.
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="layout"></param>
    void RegisterCell(ISynchronizableCell cell, ISynchronizableLayout layout);

    /// <summary>
    /// Unregisters a cell fromthe layout.
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="layout"></param>
    void UnregisterCell(ISynchronizableCell cell, ISynchronizableLayout layout);

    /// <summary>
    /// Unregisters all the cells for the specified layout.
    /// </summary>
    /// <param name="layout"></param>
    void UnregisterAll(ISynchronizableLayout layout);

    /// <summary>
    /// Notify the layout synchronizer that the specified layout has completed recreating its structure.
    /// Layouts must call this method any time they recreate their their structures, which will force sync
    /// operations to delay doing anything until all layouts have been recreated.
    /// </summary>
    /// <param name="layout"></param>
    void NotifyLayoutCompleted(ISynchronizableLayout layout);


    /// <summary>
    /// Notify the layout synchronizer that the specified layout intends to recreate its structure.
    /// </summary>
    /// <param name="layout"></param>
    void NotifyStructureChanging(ISynchronizableLayout layout);
}

/// <summary>
/// Leaf node that wraps a location marker; it takes up a position in content but shows no text.
/// </summary>
public interface ILocationMarkerNode : IPlaceholderNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IAbstractContentNode, IMarkupDataNode
{
    /// <summary>
    /// The bilingual location marker this node represents, which is the same object exposed as
    /// IMarkupDataNode.Item.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.ILocationMarker LocationMarker { get; }
}

/// <summary>
/// Container node whose children are locked content, which is closed to normal editing.
/// </summary>
public interface ILockedContentContainerNode : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable, IMarkupDataNode
{
    /// <summary>
    /// The bilingual locked-content item behind this container.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.ILockedContent LockedContent { get; }
}

/// <summary>
/// Links a tree node to the bilingual markup item it was built from, so edits on nodes can be
/// matched to the underlying data.
/// </summary>
public interface IMarkupDataNode
{
    /// <summary>
    /// The underlying bilingual item; the typed properties on derived node interfaces expose the
    /// same object more specifically.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IAbstractMarkupData Item { get; }
}

/// <summary>
/// Base contract for every node in the framework document tree: a tree position plus visitor
/// dispatch.
/// </summary>
public interface INode 
  : 
    IAbstractNode, 
    ITreeNode<IAbstractNode, IAbstractContainerNode>
  {
  /// <summary>
  /// Double dispatch: each node calls the INodeVisitor method for its own type, so callers need no
  /// type checks.
  /// </summary>
  void AcceptNodeVisitor(INodeVisitor visitor);
  }

/// <summary>
/// Builds changeable tree nodes together with their bilingual items; ItemFactory and
/// PropertiesFactory are the factories those items come from.
/// </summary>
public interface INodeFactory
{
    /// <summary>
    /// The factory used to create the bilingual items that new nodes wrap.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory ItemFactory { get; }
    /// <summary>
    /// The factory used to create the property objects passed to CreatePlaceholderTag,
    /// CreateTagPair and the other Create methods.
    /// </summary>
    Garletor.FileTypeSupport.Framework.NativeApi.IPropertiesFactory PropertiesFactory { get; }

    /// <summary>
    /// Creates an empty fragment for building content before it is inserted into a document.
    /// </summary>
    IDocumentFragment CreateDocumentFragment();
    IChangeableBookmarkNode CreateBookmark();
    /// <summary>
    /// Creates a changeable text node holding the given string.
    /// </summary>
    IChangeableTextNode CreateText(string text);
    /// <summary>
    /// Creates a location marker node with a new marker; the overload below wraps an existing
    /// marker.
    /// </summary>
    IChangeableLocationMarkerNode CreateLocationMarker();
    /// <summary>
    /// Wraps an existing location marker in a new node.
    /// </summary>
    IChangeableLocationMarkerNode CreateLocationMarker(Garletor.FileTypeSupport.Framework.BilingualApi.ILocationMarker marker);
    IChangeableMarkerContainerNode CreateMarkerContainer();
    IChangeablePlaceholderTagNode CreatePlaceholderTag(Garletor.FileTypeSupport.Framework.NativeApi.IPlaceholderTagProperties tagProperties);
    /// <summary>
    /// A tag pair needs both start and end tag properties, because the pair becomes one container
    /// enclosing its content.
    /// </summary>
    IChangeableTagPairContainerNode CreateTagPair(Garletor.FileTypeSupport.Framework.NativeApi.IStartTagProperties startTagProperties, Garletor.FileTypeSupport.Framework.NativeApi.IEndTagProperties endTagProperties);
    IChangeableLockedContentContainerNode CreateLockedContentContainer(Garletor.FileTypeSupport.Framework.NativeApi.ILockedContentProperties lockedProperties);
    /// <summary>
    /// Creates a segment container from segment pair properties, which are shared by the source and
    /// target segments of a pair.
    /// </summary>
    IChangeableSegmentContainerNode CreateSegment(Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties segmentProperties);
    /// <summary>
    /// Creates a node of whatever kind matches the given bilingual item, for when the item's type
    /// is not known at compile time.
    /// </summary>
    IChangeableNode CreateNode(Garletor.FileTypeSupport.Framework.BilingualApi.IAbstractMarkupData item);
    /// <summary>
    /// Creates a comment container node for the given comment marker.
    /// </summary>
    IChangeableCommentContainerNode CreateComment(Garletor.FileTypeSupport.Framework.BilingualApi.ICommentMarker comment);
    /// <summary>
    /// Creates a revision container for the given revision properties; its children are the revised
    /// content.
    /// </summary>
    IChangeableRevisionMarkerContainerNode CreateRevision(Garletor.FileTypeSupport.Framework.BilingualApi.IRevisionProperties revisionProperties);
}

/// <summary>
/// Represents a visitor to the nodes in a framework document tree structure.
/// </summary>
/// <remarks>
/// Leaf nodes have type-specific visit methods.
/// Container nodes each have a single, unified visit method.
/// </remarks>
public interface INodeVisitor
{
    /// <summary>
    /// Visits both start and end nodes; IStartEndNode.IsStart and IsEnd tell them apart.
    /// </summary>
    void VisitStartEndNode(IStartEndNode node);
    /// <summary>
    /// Visits a bookmark leaf node.
    /// </summary>
    void VisitBookmarkNode(IBookmarkNode node);
    /// <summary>
    /// Visits a leaf node that holds text.
    /// </summary>
    void VisitTextNode(ITextNode node);
    /// <summary>
    /// Visits a placeholder tag leaf node.
    /// </summary>
    void VisitPlaceholderTagNode(IPlaceholderTagNode node);
    /// <summary>
    /// Visits a location marker leaf node.
    /// </summary>
    void VisitLocationMarkerNode(ILocationMarkerNode node);
    /// <summary>
    /// Visits a container holding locked content.
    /// </summary>
    void VisitLockedContentContainerNode(ILockedContentContainerNode node);
    /// <summary>
    /// Visits the document root container, the node returned as IFrameworkDocument.RootContainer.
    /// </summary>
    void VisitDocumentContainerNode(IDocumentContainerNode node);
    /// <summary>
    /// Visits a container that stands for one physical file.
    /// </summary>
    void VisitFileContainerNode(IFileContainerNode node);
    /// <summary>
    /// Visits a paragraph unit container.
    /// </summary>
    void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node);
    /// <summary>
    /// Visits a segment container.
    /// </summary>
    void VisitSegmentContainerNode(ISegmentContainerNode node);
    /// <summary>
    /// Visits a tag pair container.
    /// </summary>
    void VisitTagPairContainerNode(ITagPairContainerNode node);
    /// <summary>
    /// Visits an other-marker container.
    /// </summary>
    void VisitMarkerContainerNode(IOtherMarkerContainerNode node);
    /// <summary>
    /// Visits a comment container.
    /// </summary>
    void VisitCommentContainerNode(ICommentContainerNode node);
    /// <summary>
    /// Visits a revision marker container.
    /// </summary>
    void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node);
}

/// <summary>
/// Container node for markup markers that have no more specific node type.
/// </summary>
public interface IOtherMarkerContainerNode  : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable, IMarkupDataNode
{
    /// <summary>
    /// The bilingual marker behind this container.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IOtherMarker Marker { get; }
}

/// <summary>
/// Container for one paragraph unit; ContainsRevisions and ContainsTQAs let rows and paint code
/// skip a full walk of the children.
/// </summary>
public interface IParagraphUnitContainerNode  : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable
{
    /// <summary>
    /// The paragraph content on this document's side; ParagraphUnit holds both sides.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IParagraph Paragraph { get; }
    /// <summary>
    /// The whole bilingual paragraph unit, holding both source and target.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit ParagraphUnit { get; }
    /// <summary>
    /// True when any revision marker lies inside this paragraph.
    /// </summary>
    bool ContainsRevisions { get; }
    /// <summary>
    /// True when any TQA marker lies inside this paragraph.
    /// </summary>
    bool ContainsTQAs { get; }
}

/// <summary>
/// Leaf node that stands for a standalone tag with no closing partner, painted through
/// ITagPainter.DrawPlaceholderTag.
/// </summary>
public interface IPlaceholderTagNode 
  : 
    IPlaceholderNode, 
    INode, 
    IAbstractNode, 
    ITreeNode<IAbstractNode, IAbstractContainerNode>, 
    IAbstractContentNode, 
    IMarkupDataNode
  {
  /// <summary>
  /// The bilingual placeholder tag behind this node.
  /// </summary>
  Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag PlaceholderTag { get; }
  }

/// <summary>
/// Container whose children are content changed by one tracked revision.
/// </summary>
public interface IRevisionMarkerContainerNode  : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable, IMarkupDataNode
{
    /// <summary>
    /// The bilingual revision marker behind this container, holding the revision details.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IRevisionMarker RevisionMarker { get; }
}

/// <summary>
/// A row object for keeping track of the various editor rows any class may have.
/// </summary>
public interface IRowInfo
{
    /// <summary>
    /// The bilingual content node at which this row starts.
    /// </summary>
    /// <remarks>
    /// May be null, in which case the row starts at the beginning of the nodes.
    /// </remarks>
    IAbstractContentNode StartsAfter { get; set; }

    /// <summary>
    /// The bilingual content node at which this row ends.
    /// </summary>
    /// <remarks>
    /// May be null, in which case the row ends at the end of the nodes.
    /// </remarks>
    IAbstractContentNode EndsBefore { get; set; }

    /// <summary>
    /// The row number for the owning context.
    /// That is the row number which is visible to the user, which will exclude hidden rows in e.g. a segment grid.
    /// </summary>
    int RowNumber { get; set; }

    /// <summary>
    /// Is the row active?
    /// </summary>
    bool Active { get; set; }

    /// <summary>
    /// Is the row highlighted (e.g. as the result of a find?)
    /// </summary>
    bool Highlighted { get; set; }

    /// <summary>
    /// Is the row selected?
    /// That is: the selection _starts_ in this row,
    /// while the CaretPosition property merely checks that it overlaps the row.
    /// Each selection will only have one row where this is true.
    /// </summary>
    bool Selected { get; }

    /// <summary>
    /// Whether to shade the row using the selection color or not.
    /// </summary>
    Shading Shaded { get; }

    /// <summary>
    /// Gets the row's effective background color, taking into account shading, highlighting and selection.
    /// </summary>
    Color EffectiveBackColor { get; }

    /// <summary>
    /// Gets or sets the row's fundamental background color, attained just from its segment status.
    /// </summary>
    Color FundamentalBackColor { get; set; }

    /// <summary>
    /// Gets or sets the background color to use if the row is highlighted.
    /// </summary>
    Color HighlightBackColor { get; set; }

    /// <summary>
    /// Gets whether or not the row contains any revision markers.
    /// </summary>
    bool ContainsRevisions { get; }

    /// <summary>
    /// Gets whether or not the row contains any track changes.
    /// </summary>
    bool ContainsTrackChanges { get; }

    /// <summary>
    /// Gets whether or not the row contains any TQAs.
    /// </summary>
    bool ContainsTQAs { get; }

    /// <summary>
    /// Gets a reference to the next row after this one which is not hidden, or null if this is the last row.
    /// </summary>
    IRowInfo NextVisibleRow { get; }

    /// <summary>
    /// Gets a reference to the previous row before this one which is not hidden, or null if this is the first row.
    /// </summary>
    IRowInfo PreviousVisibleRow { get; }

    /// <summary>
    /// Gets whether or not the row above this one represents a different paragraph.
    /// If this is the first row, this property will return true.
    /// </summary>
    bool RowAboveIsDifferentParagraph { get; }

    /// <summary>
    /// Gets whether or not the row below this one represents a different paragraph.
    /// If this is the last row, this property will return true.
    /// </summary>
    bool RowBelowIsDifferentParagraph { get; }

    /// <summary>
    /// Gets whether or not this is a row for a segment.
    /// </summary>
    bool IsSegment { get; }

    /// <summary>
    /// Gets a reference to this row's containing segment, or null if this is not a segment row.
    /// </summary>
    ISegmentContainerNode SegmentContainer { get; }

    /// <summary>
    /// Gets a reference to this row's containing paragraph, or null if this is not a segment row.
    /// </summary>
    IParagraphUnitContainerNode ParagraphContainer { get; }

    /// <summary>
    /// True when the row holds a document start or end node, not normal content.
    /// </summary>
    bool ContainsDocumentStartEndNode { get; }

    /// <summary>
    /// Gets whether or not the row is hidden.
    /// Hidden rows are rows that do not have any visible content, and are not supposed to be shown at all.
    /// Such content is typically hidden segments.
    /// </summary>
    bool Hidden { get; }

    /// <summary>
    /// Reports whether the row is now in the visible area, which differs from Hidden: a row can be
    /// shown yet scrolled out of view.
    /// </summary>
    bool IsVisible();

    /// <summary>
    /// Scrolls so this row sits in the middle of the view.
    /// </summary>
    void ScrollToCenter();

    /// <summary>
    /// Scrolls so this row lands where rowAtPosition is now, keeping the view steady after a
    /// change.
    /// </summary>
    void AutoScrollToRowPosition(IRowInfo rowAtPosition);

    /// <summary>
    /// Returns the given color adjusted for shading; EffectiveBackColor uses this when Shaded
    /// applies.
    /// </summary>
    Color GetShadedColor(Color color);

    /// <summary>
    /// Returns the first selectable unit position for this row
    /// </summary>
    /// <returns></returns>
    Position GetFirstContentPosition();

    /// <summary>
    /// Returns the last selectable unit position for this row
    /// </summary>
    /// <returns></returns>
    Position GetLastContentPosition();
}

/// <summary>
/// Container for one segment; IsReadOnly lets editing code refuse changes without walking the
/// children.
/// </summary>
public interface ISegmentContainerNode  : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable, IMarkupDataNode
{
    /// <summary>
    /// The bilingual segment behind this container.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.ISegment Segment { get; }
    /// <summary>
    /// True when the segment may not be edited.
    /// </summary>
    bool IsReadOnly { get; }
}

/// <summary>
/// Represents a document comprising a segment.
///
/// This is similar to an <see cref="IFrameworkDocument"/> in that a segment document represents
/// access to the physical binary data.
///
/// However a segment document is more limited than a framework document because there
/// is neither a single relationship between one source segment and one target segment,
/// nor is there a paragraph context in which to work out complex transformations
/// using Logical Trees.
/// </summary>
public interface ISegmentDocument : IAbstractFrameworkDocument, IDocument, IDisposable
{
    /// <summary>
    /// The root of the document's text content, wrapped in a segment container.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IAbstractMarkupDataContainer Content { get; }

    /// <summary>
    /// The language in which the content is sensibly evaluated. Normally it would match the language
    /// of the content, but might be different to make regular expression searching more sensible.
    /// </summary>
    Garletor.Core.Globalization.Language Language { get; set; }

    /// <summary>
    /// Clears the document's content.
    /// </summary>
    void Clear();

    /// <summary>
    /// Replaces the document's content with that of some <paramref name="newContent"/>.
    /// </summary>
    /// <param name="newContent">The new content of which to take a copy.</param>
    void ReplaceWithContentOf(Garletor.FileTypeSupport.Framework.BilingualApi.IAbstractMarkupDataContainer newContent);

    /// <summary>
    /// Replaces the document's content container with a new container.
    /// </summary>
    /// <param name="newContainer"></param>
    void ReplaceContentContainer(Garletor.FileTypeSupport.Framework.BilingualApi.IAbstractMarkupDataContainer newContainer);

    /// <summary>
    /// Clears the document's content and replaces it with the given <paramref name="newText"/>.
    /// </summary>
    /// <param name="newText"></param>
    void ReplaceWithText(string newText);

    /// <summary>
    /// Appends the given <paramref name="text"/> to the end of the existing text in the document.
    /// </summary>
    /// <param name="text"></param>
    void AppendText(string text);

    /// <summary>
    /// Call this to notify a document that it has been updated by some external party.
    /// </summary>
    void NotifyContentUpdated();
}

/// <summary>
/// A control for editing <see cref="ISegmentDocument"/>s
/// </summary>
public interface ISegmentEditControl : IAbstractFrameworkEditControl, IEditControl, IControl, IDisposable
{
    /// <summary>
    /// The current document that the control is managing and presenting.
    /// </summary>
    ISegmentDocument Document { get; set; }
}

/// <summary>
/// Leaf node for a tag's start or end side; exactly one of IsStart and IsEnd is expected to be
/// true.
/// </summary>
public interface IStartEndNode
  :
    INode,
    IAbstractNode,
    ITreeNode<IAbstractNode, IAbstractContainerNode>,
    IAbstractContentNode
  {
  /// <summary>
  /// True for the opening side of a tag.
  /// </summary>
  bool IsStart { get; }
  /// <summary>
  /// True for the closing side of a tag.
  /// </summary>
  bool IsEnd { get; }
  /// <summary>
  /// A ghost node stands in for a tag side that has lost its partner; it is painted with
  /// ITagPaintingProperties.GhostBackgroundColor.
  /// </summary>
  bool IsGhost { get; }
  }

/// <summary>
/// Represents a target cell whose rows need to be synchronized with other control panes.
/// </summary>
public interface ISynchronizableCell
{
    /// <summary>
    /// The height of the cell's content.
    /// </summary>
    int ContentHeight { get; }

    /// <summary>
    /// The IRowInfo object associated with this cell only. Do not use for anything other than initial setup when
    /// registering the cell.
    /// </summary>
    IRowInfo Row { get; set; }
}

/// <summary>
/// For layouts which need synchronization.
/// </summary>
public interface ISynchronizableLayout
{
    /// <summary>
    /// Changes the row height to the specified height
    /// </summary>
    /// <param name="synchronizableCell"></param>
    /// <param name="height"></param>
    void ChangeRowHeight(ISynchronizableCell synchronizableCell, int height);

    /// <summary>
    /// Redraw the contents of the layout.
    /// </summary>
    void Draw();

    /// <summary>
    /// Notifies the layout that the structure somehow changed, which will cause it to recreate its rows.
    /// Usually this means new row heights for all rows, but could also affect many other variables.
    /// </summary>
    void StructureChanged();
}

/// <summary>
/// Provides support for painting tags
/// </summary>
public interface ITagPainter
{
    /// <summary>
    /// Measures a start or end tag; ascent and descent are passed by reference so the painter can
    /// raise them to fit the tag's text on the line.
    /// </summary>
    Size GetStartEndTagSize(Graphics g, IStartEndNode startEndNode, string displayText, ref int ascent, ref int descent);
    /// <summary>
    /// Measures a placeholder tag, with the same by-reference ascent and descent as
    /// GetStartEndTagSize.
    /// </summary>
    Size GetPlaceholderTagSize(Graphics g, IPlaceholderNode placeholderNode, string displayText, ref int ascent, ref int descent);
    /// <summary>
    /// Draws a start or end tag inside boundingBox; rtl mirrors the shape for right-to-left text.
    /// </summary>
    void DrawStartEndTag(Graphics g, Rectangle boundingBox, IStartEndNode startEndNode, string displayText, bool rtl);
    /// <summary>
    /// Draws a placeholder tag inside boundingBox; unlike start or end tags, it takes no direction
    /// flag.
    /// </summary>
    void DrawPlaceholderTag(Graphics g, Rectangle boundingBox, IPlaceholderNode placeholderNode, string displayText);
    /// <summary>
    /// Turns raw tag text into the text to show on the tag, which is then passed as displayText to
    /// the size and draw methods.
    /// </summary>
    string GetDisplayableTagText(string tagText);
}

/// <summary>
/// Provides control over how tags are painted
/// </summary>
public interface ITagPaintingProperties
{
    /// <summary>
    /// First background color of the tag; BackgroundColor2 is the second.
    /// </summary>
    Color BackgroundColor1 { get; set; }
    /// <summary>
    /// Second background color of the tag.
    /// </summary>
    Color BackgroundColor2 { get; set; }
    /// <summary>
    /// Background used for ghost start or end tags in place of the normal background.
    /// </summary>
    Color GhostBackgroundColor { get; set; }
    /// <summary>
    /// Color of the line drawn around the tag.
    /// </summary>
    Color OutlineColor { get; set; }
    /// <summary>
    /// Color of the text drawn on the tag.
    /// </summary>
    Color TextColor { get; set; }
    /// <summary>
    /// Font style, such as bold or italic, used for the text on the tag.
    /// </summary>
    FontStyle TextFormatting { get; set; }

    /// <summary>
    /// Populate this set of properties from a serialized object
    /// </summary>
    /// <param name="settingsGroup">The serialized object to read properties from</param>
    /// <param name="settingId">An ID used to identify the object in the serialized object</param>
    void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string settingId);

    /// <summary>
    /// Write this set of properties to the specified serializable object
    /// </summary>
    /// <param name="settingsGroup">The object to write the properties into</param>
    /// <param name="settingId">An ID that identifies the object</param>
    void SaveToSettingsGroup(ISettingsGroup settingsGroup, string settingId);
}

/// <summary>
/// Container whose children are the content between a start tag and its matching end tag.
/// </summary>
public interface ITagPairContainerNode : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable, IMarkupDataNode
{
    /// <summary>
    /// The bilingual tag pair, holding both start and end tag properties.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.ITagPair TagPair { get; }
}

/// <summary>
/// An iterator for <see cref="IEditControl"/>s which starts at a particular editor position.
/// An iterator is capable of maintaining its current position, which is a position identical to the
/// notion of CaretPosition in the editor control.
/// </summary>
/// <remarks>
/// This interface extends ICloneable because implementors should provide a means of cloning existing iterators so that the
/// caret position of existing iterators is reflected in their clones.
/// </remarks>
public interface ITextIterator
    :
        ICloneable
{
    /// <summary>
    /// Gets or sets the position of the iterator.
    /// </summary>
    Position CurrentPosition { get; set; }

    /// <summary>
    /// Gets the edit control to which this iterator is attached.
    /// </summary>
    IEditControl EditControl { get; }

    /// <summary>
    /// Gets whether or not the position of this iterator coincides with the beginning of a word.
    /// </summary>
    bool IsWordStart { get; }

    /// <summary>
    /// Gets the character underneath the caret position. If the position points to an unprintable node,
    /// returns null.
    /// </summary>
    char? CurrentCharacter { get; }

    /// <summary>
    /// Moves the iterator by the specified unit.
    /// </summary>
    /// <param name="typeOfMove"></param>
    /// <returns></returns>
    bool Move(Move typeOfMove);
}

/// <summary>
/// A mark painted over a content range; the layer decides whether it goes behind or in front of the
/// text.
/// </summary>
public interface ITextMark
{
    /// <summary>
    /// The document content the mark covers; it may span more than one line.
    /// </summary>
    ContentRange Range { get; set; }
    /// <summary>
    /// Whether the mark is painted behind or in front of the text.
    /// </summary>
    TextMarkLayer Layer { get; set; }
    /// <summary>
    /// The painter that measures and draws each line-part of this mark.
    /// </summary>
    ITextMarkPainter Painter { get; set; }
}

/// <summary>
/// Paints a text mark one line at a time; isFirstLine and isLastLine let the ends of a multi-line
/// mark be drawn differently.
/// </summary>
public interface ITextMarkPainter
{
    /// <summary>
    /// Returns the bounds of the mark part on one line, derived from that line's content rectangle.
    /// </summary>
    Rectangle GetMarkPartBounds(Graphics g, ITextMark mark, Rectangle contentRectangle, bool isFirstLine, bool isLastLine);
    /// <summary>
    /// Draws one line-part of the mark; boundingRectangle comes from GetMarkPartBounds and
    /// contentRectangle is the text area.
    /// </summary>
    void DrawMarkPart(Graphics g, ITextMark mark, Rectangle boundingRectangle, Rectangle contentRectangle, bool isFirstLine, bool isLastLine);
}

/// <summary>
/// Leaf node that holds a run of text.
/// </summary>
public interface ITextNode : INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IMarkupDataNode, IAbstractContentNode
{
    /// <summary>
    /// The bilingual text item, holding the string this node shows.
    /// </summary>
    Garletor.FileTypeSupport.Framework.BilingualApi.IText Text { get; }
}

/// <summary>
/// The type of a leaf or container node in a tree
/// </summary>
/// <typeparam name="NodeType">General type of a leaf or container node</typeparam>
/// <typeparam name="ContainerType">Specific type of a container node</typeparam>
public interface ITreeNode<NodeType, ContainerType>
{
    /// <returns>
    /// This leaf or container node's parent
    /// </returns>
    ContainerType Parent { get; }

    /// <returns>
    /// The node immediately following this one within the parent container
    /// </returns>
    NodeType NextSibling { get; }

    /// <returns>
    /// The node immediately preceding this one within the parent container
    /// </returns>
    NodeType PreviousSibling { get; }

    /// <returns>
    /// The root container node
    /// </returns>
    ContainerType Root { get; }
}
