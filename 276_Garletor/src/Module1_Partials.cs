/*
 * Links native editor records to managed objects and wraps a set of native buffer and allocation
 * routines. Many methods treat the first 8 bytes of a native record as a stored GCHandle value.
 * Allocate* stores a new handle with a null target, Set* places a managed object in it, Get* reads
 * the object back with a cast, and Free* releases the handle and zeroes the slot. A record's
 * handle therefore has to be allocated before it is set or read, and freed once. The
 * Allocate*Blocks methods turn an element count into a byte size. They refuse counts whose byte
 * size would not fit in 64 bits, then return null or call @new or AllocateLarge depending on that
 * size. The remaining methods forward to native release routines, act as empty visitor callbacks,
 * or walk markup and content trees on the managed side.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

internal partial class Module1
{
    /// <summary>
    /// Sized delete whose body is native code (the Unmanaged implementation flag). PreserveSig
    /// keeps the native signature exactly, with no HRESULT-to-exception translation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* pointer, ulong size);

    /// <summary>
    /// Overload of the native delete that takes a nothrow tag instead of a byte size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* pointer, std.nothrow_t* noThrow);

    /// <summary>
    /// Reads the marker through GetRevisionMarker and returns true only when its type is Insert or
    /// FeedbackAdded. Every other revision type gives false. The int is only an intermediate that
    /// becomes the bool on return.
    /// </summary>
    internal unsafe static bool HasRevisionTypeSet(FrameworkRevisionMarkerContainerField* field)
    {
        int result;
        if (GetRevisionMarker(field).Properties.RevisionType != RevisionType.Insert && GetRevisionMarker(field).Properties.RevisionType != RevisionType.FeedbackAdded)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Reads the GCHandle value from the record's first 8 bytes and returns its target cast to
    /// IParagraphUnit. If the slot is zero, the IntPtr-to-GCHandle conversion throws
    /// InvalidOperationException. A target of another type throws InvalidCastException, and a null
    /// target returns null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IParagraphUnit GetParagraphUnitFromHandle(PageRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IParagraphUnit)gCHandle.Target;
    }

    /// <summary>
    /// Releases the handle so the record no longer keeps the paragraph unit reachable, then writes
    /// zero into the slot. After that, a Get or a second Free on the same record fails at the
    /// conversion instead of reusing the released value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeParagraphUnitHandle(PageRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Same slot read as GetParagraphUnitFromHandle, with the target cast to
    /// IAbstractMarkupDataContainer.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IAbstractMarkupDataContainer GetMarkupContainerFromHandle(PrintJob* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IAbstractMarkupDataContainer)gCHandle.Target;
    }

    /// <summary>
    /// Performs exactly the same read and cast as GetMarkupContainerFromHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IAbstractMarkupDataContainer GetMarkupContainerHandleTarget(PrintJob* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IAbstractMarkupDataContainer)gCHandle.Target;
    }

    /// <summary>
    /// Frees the container's handle and zeroes the slot, so later reads through this record fail at
    /// the conversion.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeMarkupContainerHandle(PrintJob* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Returns the handle target as a FrameworkContainerNode. A zero slot or a target of another
    /// type throws.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static FrameworkContainerNode GetContainerNodeFromHandle(CaretRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (FrameworkContainerNode)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the target of an existing handle in place. The handle value stored in the record
    /// stays the same, so every holder of that value now sees node t. The slot must already contain
    /// an allocated handle. The same record pointer is returned so calls can be chained.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static CaretRecord* SetContainerNodeHandle(CaretRecord* handle, FrameworkContainerNode t)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Frees the container node handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeContainerNodeHandle(CaretRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Returns the handle target as an IPlaceholderNode.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IPlaceholderNode GetPlaceholderNodeFromHandle(PointerRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IPlaceholderNode)gCHandle.Target;
    }

    /// <summary>
    /// Frees the placeholder handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreePlaceholderNodeHandle(PointerRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Returns the handle target as a BookmarkNode.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static BookmarkNode GetBookmarkNodeFromHandle(CursorRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (BookmarkNode)gCHandle.Target;
    }

    /// <summary>
    /// Frees the bookmark handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeBookmarkNodeHandle(CursorRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Returns the handle target as a FrameworkTextNode.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static FrameworkTextNode GetTextNodeFromHandle(HoverRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (FrameworkTextNode)gCHandle.Target;
    }

    /// <summary>
    /// Same read and cast as GetTextNodeFromHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static FrameworkTextNode GetTextNodeHandleTarget(HoverRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (FrameworkTextNode)gCHandle.Target;
    }

    /// <summary>
    /// Frees the text node handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeTextNodeHandle(HoverRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Returns the handle target as a FrameworkStartEndNode.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static FrameworkStartEndNode GetStartEndNodeFromHandle(SelectionRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (FrameworkStartEndNode)gCHandle.Target;
    }

    /// <summary>
    /// Frees the start/end node handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeStartEndNodeHandle(SelectionRecord* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Forwards straight to ReleaseCallBufferStorage.
    /// </summary>
    internal unsafe static void DisposeCallBuffer(std.CallBuffer* buffer)
    {
        ReleaseCallBufferStorage(buffer);
    }

    /// <summary>
    /// Returns false without reading either argument. The three Evaluate methods below do the same
    /// for their field kinds.
    /// </summary>
    internal unsafe static bool EvaluateStartEndField(Tree.AbstractFieldEvaluator* self, Tree.StartEndField* startEnd)
    {
        return false;
    }

    internal unsafe static bool EvaluateTextField(Tree.AbstractFieldEvaluator* self, Tree.TextField* text)
    {
        return false;
    }

    internal unsafe static bool EvaluateBookmarkField(Tree.AbstractFieldEvaluator* self, Tree.BookmarkField* text)
    {
        return false;
    }

    internal unsafe static bool EvaluatePlaceholderField(Tree.AbstractFieldEvaluator* self, Tree.PlaceholderField* placeholder)
    {
        return false;
    }

    /// <summary>
    /// Reinterprets the string buffer as a vector buffer, so the release depends on the two having
    /// the same leading layout.
    /// </summary>
    internal unsafe static void ReleaseStringBuffer(std.StringBuffer* buffer)
    {
        ReleaseVectorBuffer((std.VectorBuffer*)buffer);
    }

    /// <summary>
    /// Passes one address as both the allocator traits and the allocator, which treats the
    /// allocator as sitting at the start of the buffer.
    /// </summary>
    internal unsafe static void ReleaseVectorBuffer(std.VectorBuffer* buffer)
    {
        DeallocateVector((std.VectorAllocatorTraits*)buffer, (std.VectorAllocator*)buffer);
    }

    /// <summary>
    /// Overwrites the buffer's first 8 bytes with the size that ComputeVectorSize derives from the
    /// allocator view.
    /// </summary>
    internal unsafe static void AssignVectorSize(std.VectorBuffer* buffer)
    {
        *(long*)buffer = ComputeVectorSize((std.VectorAllocator*)buffer);
    }

    /// <summary>
    /// Reinterprets the queue buffer as its storage and forwards it to ReleaseQueueStorage.
    /// </summary>
    internal unsafe static void ReleaseQueueBuffer(std.QueueBuffer* buffer)
    {
        ReleaseQueueStorage((std.QueueStorage*)buffer);
    }

    /// <summary>
    /// 230584300921369395 is ulong.MaxValue divided by 80, rounded down. It is the largest count of
    /// 80-byte elements whose byte size still fits in 64 bits, and it matches the limit in
    /// AllocateVectorBlock.
    /// </summary>
    internal unsafe static ulong GetVectorMaxSize(std.VectorBuffer* buffer)
    {
        return 230584300921369395uL;
    }

    internal unsafe static std.VectorBlock* AllocateVectorBlock(std.VectorAllocator* allocator, ulong _Count)
    {
        if (_Count > 230584300921369395uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 80;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.VectorBlock*)result;
    }

    /// <summary>
    /// Compares _Count wide characters with wmemcmp and returns its negative, zero or positive
    /// result. A zero count compares equal.
    /// </summary>
    internal unsafe static int CompareWideChars(char* _First1, char* _First2, ulong _Count)
    {
        return wmemcmp(_First1, _First2, _Count);
    }

    /// <summary>
    /// Returns the handle target as an IDocumentItemFactory.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IDocumentItemFactory GetDocumentItemFactoryFromHandle(QueueEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IDocumentItemFactory)gCHandle.Target;
    }

    /// <summary>
    /// Same read and cast as GetDocumentItemFactoryFromHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IDocumentItemFactory GetDocumentItemFactoryHandleTarget(QueueEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IDocumentItemFactory)gCHandle.Target;
    }

    /// <summary>
    /// Puts factory t into the handle that AllocateDocumentItemFactoryHandle created, leaving the
    /// stored handle value unchanged, and returns the record for chaining.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static QueueEntry* SetDocumentItemFactoryHandle(QueueEntry* handle, IDocumentItemFactory t)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Frees the factory handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDocumentItemFactoryHandle(QueueEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates a Normal GCHandle with a null target and writes its value into the record's first 8
    /// bytes, overwriting whatever was there. The expected sequence is SetDocumentItemFactoryHandle
    /// to fill it, then FreeDocumentItemFactoryHandle to release it.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static QueueEntry* AllocateDocumentItemFactoryHandle(QueueEntry* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = intPtr.ToInt64();
        return handle;
    }

    /// <summary>
    /// Follows Parent links upward from item for as long as each parent is IAbstractMarkupData.
    /// Each revision marker met overwrites the result, so the outermost marker on the path wins.
    /// Example: text inside revision A, which sits inside revision B, returns B's properties. A
    /// null item, or a path with no marker, returns null.
    /// </summary>
    internal static IRevisionProperties FindRevisionProperties(IAbstractMarkupData item)
    {
        IRevisionProperties result = null;
        if (item != null)
        {
            do
            {
                // The starting item is tested before any parent, so a marker passed in directly is
                // counted.
                IRevisionMarker rev = item as IRevisionMarker;
                if (rev != null)
                {
                    result = rev.Properties;
                }
                item = item.Parent as IAbstractMarkupData;
            }
            while (item != null);
        }
        return result;
    }

    /// <summary>
    /// Returns the handle target as EditControlFontSizeSettings.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static EditControlFontSizeSettings GetFontSizeSettingsFromHandle(KeyBinding* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (EditControlFontSizeSettings)gCHandle.Target;
    }

    /// <summary>
    /// Returns the handle target as EditControlDisplaySettings.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static EditControlDisplaySettings GetDisplaySettingsFromHandle(KeyMapping* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (EditControlDisplaySettings)gCHandle.Target;
    }

    /// <summary>
    /// Forwards the tag format to DestroyTagFormat.
    /// </summary>
    internal unsafe static void DestroyTagFormatAlias(Format.CT_TagFormat* _Obj)
    {
        DestroyTagFormat(_Obj);
    }

    /// <summary>
    /// Its only step is releasing the passed field reference. Neither self nor any tree is modified
    /// here.
    /// </summary>
    internal unsafe static void ManipulateFieldAppend(Tree.AbstractFieldManipulator* self, FieldReference* pco_field)
    {
        ReleaseField(pco_field);
    }

    /// <summary>
    /// Its only step is releasing the field reference passed for insertion. Self and position are
    /// not read.
    /// </summary>
    internal unsafe static void ManipulateFieldInsert(Tree.AbstractFieldManipulator* self, FieldReference* pco_fieldToInsert, Tree.FieldIterator* position)
    {
        ReleaseField(pco_fieldToInsert);
    }

    /// <summary>
    /// Views self as a Tree.InputManager and returns whatever IsTextRangeSelected reports for
    /// newSelection.
    /// </summary>
    internal unsafe static bool TrySetSelection(FrameworkInputManager* self, Tree.TextRange* newSelection)
    {
        int result;
        if (!IsTextRangeSelected((Tree.InputManager*)self, newSelection))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Leaves the field untouched. This method and the six Provide*TagText methods below have empty
    /// bodies.
    /// </summary>
    internal unsafe static void ProvideStartEndFieldTagText(FrameworkTagTextProvider* self, FrameworkStartEndField* field)
    {
    }

    internal unsafe static void ProvideTextFieldTagText(FrameworkTagTextProvider* self, FrameworkTextField* field)
    {
    }

    internal unsafe static void ProvideBookmarkFieldTagText(FrameworkTagTextProvider* self, FrameworkBookmarkField* field)
    {
    }

    internal unsafe static void ProvideStructureContainerTagText(FrameworkTagTextProvider* self, FrameworkStructureParagraphUnitContainerField* field)
    {
    }

    internal unsafe static void ProvideLockedContainerTagText(FrameworkTagTextProvider* self, FrameworkLockedContentContainerField* field)
    {
    }

    internal unsafe static void ProvideFragmentContainerTagText(FrameworkTagTextProvider* self, FrameworkDocumentFragmentContainer* container)
    {
    }

    internal unsafe static void ProvideRevisionContainerTagText(FrameworkTagTextProvider* self, FrameworkRevisionMarkerContainerField* container)
    {
    }

    /// <summary>
    /// Resolves the core document from self, then asks it for the properties factory. The item
    /// factory getter and setter below take the same GetDocumentCore step first.
    /// </summary>
    internal unsafe static IPropertiesFactory GetPropertiesFactory(TmfcBilingualDocument* self)
    {
        return GetPropertiesFactoryCore(GetDocumentCore(self));
    }

    internal unsafe static IDocumentItemFactory GetDocumentItemFactory(TmfcBilingualDocument* self)
    {
        return GetDocumentItemFactoryCore(GetDocumentCore(self));
    }

    internal unsafe static void SetDocumentItemFactory(TmfcBilingualDocument* self, IDocumentItemFactory documentItemFactory)
    {
        SetDocumentItemFactoryCore(GetDocumentCore(self), documentItemFactory);
    }

    /// <summary>
    /// Returns the handle target as IDocumentProperties.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IDocumentProperties GetDocumentPropertiesFromHandle(RenderJob* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (IDocumentProperties)gCHandle.Target;
    }

    /// <summary>
    /// Puts properties t into the existing handle and returns the record for chaining.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static RenderJob* SetDocumentPropertiesHandle(RenderJob* handle, IDocumentProperties t)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Frees the document properties handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDocumentPropertiesHandle(RenderJob* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Stores a new null-target handle in the record, ready for SetDocumentPropertiesHandle and,
    /// later, FreeDocumentPropertiesHandle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static RenderJob* AllocateDocumentPropertiesHandle(RenderJob* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = intPtr.ToInt64();
        return handle;
    }

    /// <summary>
    /// Empty body; the record buffer is left as it is.
    /// </summary>
    internal unsafe static void DisposeRecordBuffer(std.RecordBuffer* buffer)
    {
    }

    /// <summary>
    /// This method and the seven Layout methods below have empty bodies, so these field and
    /// container kinds add nothing to the layout here.
    /// </summary>
    internal unsafe static void LayoutBookmarkField(FrameworkLayoutGenerator* self, FrameworkBookmarkField* field)
    {
    }

    internal unsafe static void LayoutLocationMarkerField(FrameworkLayoutGenerator* self, FrameworkLocationMarkerField* field)
    {
    }

    internal unsafe static void LayoutStructureContainer(FrameworkLayoutGenerator* self, FrameworkStructureParagraphUnitContainerField* field)
    {
    }

    internal unsafe static void LayoutParagraphContainer(FrameworkLayoutGenerator* self, FrameworkParagraphContainerField* field)
    {
    }

    internal unsafe static void LayoutSegmentContainer(FrameworkLayoutGenerator* self, FrameworkSegmentContainerField* field)
    {
    }

    internal unsafe static void LayoutOtherMarkerContainer(FrameworkLayoutGenerator* self, FrameworkOtherMarkerContainerField* field)
    {
    }

    internal unsafe static void LayoutFragmentContainer(FrameworkLayoutGenerator* self, FrameworkDocumentFragmentContainer* container)
    {
    }

    internal unsafe static void LayoutCommentContainer(FrameworkLayoutGenerator* self, FrameworkCommentContainerField* container)
    {
    }

    /// <summary>
    /// Forwards to FreeRangeStorage.
    /// </summary>
    internal unsafe static void ClearRangeBuffer(std.RangeBuffer* buffer)
    {
        FreeRangeStorage(buffer);
    }

    /// <summary>
    /// Copy assignment. When both pointers are the same buffer it returns at once, because
    /// otherwise TidyRange would run on the source before CopyRange reads it. In other cases it
    /// tidies the target, copies from _Right, and returns buffer for chaining.
    /// </summary>
    internal unsafe static std.RangeBuffer* AssignRangeBuffer(std.RangeBuffer* buffer, std.RangeBuffer* _Right)
    {
        if (buffer == _Right)
        {
            return buffer;
        }
        TidyRange(buffer);
        CopyRange(buffer, _Right);
        return buffer;
    }

    internal unsafe static void ClearSetBuffer(std.SetBuffer* buffer)
    {
        FreeSetStorage(buffer);
    }

    /// <summary>
    /// Stores only the node pointer in the head's first 8 bytes. _Plist is not read.
    /// </summary>
    internal unsafe static std.TreeHead* InitializeTreeHead(std.TreeHead* head, std.TreeNode* _Pnode, std.TreeList* _Plist)
    {
        *(long*)head = (long)_Pnode;
        return head;
    }

    internal unsafe static std.ListNode* AllocateListNodes(std.ListNodeAllocator* allocator, ulong _Count)
    {
        if (_Count > 384307168202282325uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 48;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.ListNode*)result;
    }

    internal unsafe static std.TreeNode* AllocateTreeNodes(std.TreeNodeAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 32;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.TreeNode*)result;
    }

    /// <summary>
    /// Returns the same limit as the 32-byte allocators.
    /// </summary>
    internal unsafe static ulong GetRangeMaxSize(std.RangeBuffer* buffer)
    {
        return 576460752303423487uL;
    }

    /// <summary>
    /// Returns the handle target as RowInfo.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static RowInfo GetRowInfoFromHandle(SyncToken* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (RowInfo)gCHandle.Target;
    }

    /// <summary>
    /// Same read and cast as GetRowInfoFromHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static RowInfo GetRowInfoHandleTarget(SyncToken* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (RowInfo)gCHandle.Target;
    }

    /// <summary>
    /// Frees the row info handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeRowInfoHandle(SyncToken* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Forwards to FreeNodeStorage.
    /// </summary>
    internal unsafe static void ClearNodeBuffer(std.NodeBuffer* buffer)
    {
        FreeNodeStorage(buffer);
    }

    /// <summary>
    /// ulong.MaxValue divided by 16, which matches the limit in AllocateCharBlocks.
    /// </summary>
    internal unsafe static ulong GetNodeMaxSize(std.NodeBuffer* buffer)
    {
        return 1152921504606846975uL;
    }

    internal unsafe static NativeHandleC* AllocateCharBlocks(std.CharBlockAllocator* allocator, ulong _Count)
    {
        if (_Count > 1152921504606846975uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 16;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (NativeHandleC*)result;
    }

    /// <summary>
    /// Same value as the 48-byte limit in AllocateListNodes.
    /// </summary>
    internal unsafe static ulong GetKeyMaxSize(std.KeyBuffer* buffer)
    {
        return 384307168202282325uL;
    }

    /// <summary>
    /// Reads the first 8 bytes as a storage address and calls DeallocateBuffer only when that
    /// address is nonzero. The slot is not cleared.
    /// </summary>
    internal unsafe static void ReleaseSizedBuffer(std.SizedBuffer* buffer)
    {
        ulong storage = (ulong)(*(long*)buffer);
        if (storage != 0)
        {
            DeallocateBuffer(storage);
        }
    }

    /// <summary>
    /// Starts at the node's next sibling and advances until the iterator holds a current node,
    /// returning null if the iterator runs out first. The argument must be an IAbstractContentNode;
    /// otherwise the as-cast gives null and reading NextSibling throws.
    /// </summary>
    internal static Position FindNextPosition(IMarkupDataNode markupDataContentNode)
    {
        ContentNodeIterator contentNodeIterator = new ContentNodeIterator((markupDataContentNode as IAbstractContentNode).NextSibling);
        while (contentNodeIterator.CurrentNode == null)
        {
            if (!contentNodeIterator.Next())
            {
                return null;
            }
        }
        return new Position(contentNodeIterator.CurrentNode);
    }

    /// <summary>
    /// Walks the nodes the iterator yields from the end node of from toward the start node of into.
    /// It returns false at the first start/end node whose parent is a segment container, and true
    /// otherwise, including when nothing is yielded.
    /// </summary>
    internal static bool IsRangeEmptyBetween(ContentRange from, ContentRange into)
    {
        IAbstractContentNode uptoNode = from.Upto.Node;
        IAbstractContentNode intoNode = into.From.Node;
        ContentNodeIterator contentNodeIterator = new ContentNodeIterator(uptoNode, intoNode);
        while (contentNodeIterator.Next())
        {
            IStartEndNode startEnd = contentNodeIterator.CurrentNode as IStartEndNode;
            if (startEnd != null && startEnd.Parent is ISegmentContainerNode)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Empty body, as are DisposeTcBuffer and DisposeTeBuffer below.
    /// </summary>
    internal unsafe static void DisposeTaBuffer(std.TaBuffer* buffer)
    {
    }

    internal unsafe static void DisposeTcBuffer(std.TcBuffer* buffer)
    {
    }

    internal unsafe static void DisposeTeBuffer(std.TeBuffer* buffer)
    {
    }

    /// <summary>
    /// Passes one address as both storage and allocator to FreeTqStorage.
    /// </summary>
    internal unsafe static void ClearTqBuffer(std.TqBuffer* buffer)
    {
        FreeTqStorage((std.TqStorage*)buffer, (std.TwAllocator*)buffer);
    }

    /// <summary>
    /// Returns the handle target as ITextMark.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ITextMark GetTextMarkFromHandle(TabStop* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ITextMark)gCHandle.Target;
    }

    /// <summary>
    /// Puts text mark t into the existing handle and returns the record for chaining.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static TabStop* SetTextMarkHandle(TabStop* handle, ITextMark t)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Empty body, as is DisposeUaBuffer below.
    /// </summary>
    internal unsafe static void DisposeTyBuffer(std.TyBuffer* buffer)
    {
    }

    internal unsafe static void DisposeUaBuffer(std.UaBuffer* buffer)
    {
    }

    /// <summary>
    /// Overwrites the first 8 bytes with the size that ComputeTwSize derives from the allocator
    /// view.
    /// </summary>
    internal unsafe static void AssignTqSize(std.TqBuffer* buffer)
    {
        *(long*)buffer = ComputeTwSize((std.TwAllocator*)buffer);
    }

    /// <summary>
    /// Reinterprets the buffer as its storage and forwards it to FreeUgStorage.
    /// </summary>
    internal unsafe static void ClearUgBuffer(std.UgBuffer* buffer)
    {
        FreeUgStorage((std.UgStorage*)buffer);
    }

    /// <summary>
    /// ulong.MaxValue divided by 56, which matches the limit in AllocateTwBlocks.
    /// </summary>
    internal unsafe static ulong GetTqMaxSize(std.TqBuffer* buffer)
    {
        return 329406144173384850uL;
    }

    internal unsafe static std.TwBlock* AllocateTwBlocks(std.TwAllocator* allocator, ulong _Count)
    {
        if (_Count > 329406144173384850uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 56;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.TwBlock*)result;
    }

    /// <summary>
    /// Frees the text mark handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeTextMarkHandle(TabStop* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Stores a new null-target handle, to be filled by SetTextMarkHandle and released by
    /// FreeTextMarkHandle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static TabStop* AllocateTextMarkHandle(TabStop* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = intPtr.ToInt64();
        return handle;
    }

    /// <summary>
    /// Loads the implementation assembly by simple name and creates the generator through the
    /// type's public parameterless constructor. If the type is not found, CreateInstance returns
    /// null, and so does this method. Any exception is written to Trace with its full text and then
    /// rethrown with throw;, which keeps the original stack trace.
    /// </summary>
    internal static IBilingualDocumentGenerator CreateBilingualDocumentGenerator()
    {
        try
        {
            AssemblyName assemblyRef = new AssemblyName();
            assemblyRef.Name = "Garletor.FileTypeSupport.Framework.Implementation";
            Assembly assembly = Assembly.Load(assemblyRef);
            string typeName = "Garletor.FileTypeSupport.Framework.Integration.BilingualDocumentGenerator";
            return (IBilingualDocumentGenerator)assembly.CreateInstance(typeName);
        }
        catch (Exception ex)
        {
            string str = ex.ToString();
            Trace.WriteLine(string.Format("Failed to create default implementation of the bilingual document generator.\r\n\r\n{0}", str));
            throw;
        }
    }

    /// <summary>
    /// Returns the handle target as a boxed ValueType. A null target returns null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ValueType GetValueTypeFromHandle(UndoEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ValueType)gCHandle.Target;
    }

    /// <summary>
    /// Frees the UndoEntry handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeValueTypeHandleUl(UndoEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Same read as GetValueTypeFromHandle, for an ObjectHandle record.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ValueType GetValueTypeFromHandleUm(ObjectHandle* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ValueType)gCHandle.Target;
    }

    /// <summary>
    /// Frees the ObjectHandle handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeValueTypeHandleUm(ObjectHandle* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Same read, for a RedoEntry record.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ValueType GetValueTypeFromHandleUn(RedoEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ValueType)gCHandle.Target;
    }

    /// <summary>
    /// Frees the RedoEntry handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeValueTypeHandleUn(RedoEntry* handle)
    {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Forwards to FreeTgStorage.
    /// </summary>
    internal unsafe static void DisposeTgBuffer(std.TgBuffer* buffer)
    {
        FreeTgStorage(buffer);
    }

    /// <summary>
    /// Uses 32-byte elements, with the same limits and thresholds as AllocateTreeNodes.
    /// </summary>
    internal unsafe static std.UqBlock* AllocateUqBlocks(std.UqAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 32;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.UqBlock*)result;
    }

    /// <summary>
    /// The 32-byte element limit.
    /// </summary>
    internal unsafe static ulong GetTgMaxSize(std.TgBuffer* buffer)
    {
        return 576460752303423487uL;
    }

    /// <summary>
    /// The 32-byte element limit.
    /// </summary>
    internal unsafe static ulong GetCbMaxSize(std.CallBuffer* buffer)
    {
        return 576460752303423487uL;
    }

    /// <summary>
    /// Uses 32-byte elements: 128 or more take the AllocateLarge path.
    /// </summary>
    internal unsafe static std.ElementBlock* AllocateElementBlocks(std.ElementAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 32;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.ElementBlock*)result;
    }

    /// <summary>
    /// Forwards to FreeVdStorage.
    /// </summary>
    internal unsafe static void DisposeVdBuffer(std.VdBuffer* buffer)
    {
        FreeVdStorage(buffer);
    }

    /// <summary>
    /// Reads the caller pointer from the holder's first 8 bytes and passes it, with 1u, to
    /// DeleteCompositeCommandCaller only when it is non-null. The holder slot keeps its old value
    /// afterward.
    /// </summary>
    internal unsafe static void ReleaseCompositeCommandCaller(std.CompositeCommandCallerHolder* holder)
    {
        Tree.CompositeCommandCaller* caller = (Tree.CompositeCommandCaller*)(*(long*)holder);
        if (caller != null)
        {
            DeleteCompositeCommandCaller(caller, 1u);
        }
    }

    /// <summary>
    /// Empty body; the buffer is left as it is.
    /// </summary>
    internal unsafe static void DisposeVgBuffer(std.VgBuffer* buffer)
    {
    }

    /// <summary>
    /// Uses 32-byte elements, the same scheme as AllocateTreeNodes.
    /// </summary>
    internal unsafe static std.VlBlock* AllocateVlBlocks(std.VlAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 32;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.VlBlock*)result;
    }

    /// <summary>
    /// Uses 32-byte elements, the same scheme as AllocateTreeNodes.
    /// </summary>
    internal unsafe static std.VjBlock* AllocateVjBlocks(std.VjAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487uL)
        {
            ThrowBadArrayNewLength();
        }
        _Count *= 32;
        void* result;
        if (_Count == 0)
        {
            result = null;
        }
        else if (_Count >= 4096)
        {
            result = AllocateLarge(_Count);
        }
        else
        {
            result = @new(_Count);
        }
        return (std.VjBlock*)result;
    }

    /// <summary>
    /// The 32-byte element limit.
    /// </summary>
    internal unsafe static ulong GetThMaxSize(std.ThBuffer* buffer)
    {
        return 576460752303423487uL;
    }

    /// <summary>
    /// The 32-byte element limit.
    /// </summary>
    internal unsafe static ulong GetVdMaxSize(std.VdBuffer* buffer)
    {
        return 576460752303423487uL;
    }

    /// <summary>
    /// This method and the two SetTagId methods below have empty bodies, so no tag id is assigned
    /// for these fields.
    /// </summary>
    internal unsafe static void SetTagIdForTextField(TagIdSetter* self, FrameworkTextField* field)
    {
    }

    internal unsafe static void SetTagIdForBookmarkField(TagIdSetter* self, FrameworkBookmarkField* field)
    {
    }

    internal unsafe static void SetTagIdForLocationMarker(TagIdSetter* self, FrameworkLocationMarkerField* field)
    {
    }
}
