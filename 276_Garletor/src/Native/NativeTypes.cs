// Opaque native types of the editor engine (C++/CLI): the engine itself is not in the source, so these are
// declared only so that 276's own code, which passes them around by pointer, compiles.
// The engine's own classes in the global namespace: its field kinds, layout generator, tag text provider, input
// manager and document control, and the records and slots that hold handles to managed objects.

public struct AbstractFrameworkContainerField { }
public struct FrameworkBookmarkField { }
public struct FrameworkCommentContainerField { }
public struct FrameworkDocumentContainerField { }
public struct FrameworkDocumentFragmentContainer { }
public struct FrameworkLocationMarkerField { }
public struct FrameworkLockedContentContainerField { }
public struct FrameworkOtherMarkerContainerField { }
public struct FrameworkParagraphContainerField { }
public struct FrameworkPlaceholderTagField { }
public struct FrameworkRevisionMarkerContainerField { }
public struct FrameworkSegmentContainerField { }
public struct FrameworkStartEndField { }
public struct FrameworkStructureParagraphUnitContainerField { }
public struct FrameworkTagPairContainerField { }
public struct FrameworkTextField { }
public struct FieldReference { }
public struct TreeReference { }

public struct FrameworkDocumentControl { }
public struct FrameworkInputManager { }
public struct FrameworkLayoutGenerator { }
public struct FrameworkTagTextProvider { }
public struct TagIdSetter { }
public struct TagPainterBridge { }
public struct TmfcBilingualDocument { }
public struct CT_CriticalSection { }
public struct CT_CriticalSectionMarker { }
public struct ShapeCache { }
public struct NativeHandleB { }
public struct NativeHandleC { }

// Slots whose first eight bytes hold a GCHandle to a managed object (see Module1's Get/Set/Free helpers).
public struct CaretRecord { }
public struct ClipRegion { }
public struct CursorRecord { }
public struct DragState { }
public struct FocusToken { }
public struct GestureState { }
public struct GraphHandle { }
public struct GroupHandle { }
public struct HoverRecord { }
public struct KeyBinding { }
public struct KeyMapping { }
public struct ObjectHandle { }
public struct PageRecord { }
public struct PointerRecord { }
public struct PrintJob { }
public struct QueueEntry { }
public struct RedoEntry { }
public struct RenderJob { }
public struct SelectionRecord { }
public struct SyncToken { }
public struct TabStop { }
public struct UndoEntry { }
