/*
 * Backs Module1's former native entry points with managed code over the unmanaged heap: blocks
 * this code allocates come from Marshal.AllocHGlobal through @new, and those it frees go back
 * through Marshal.FreeHGlobal. Container fields are eight-byte blocks holding a weak GCHandle as a
 * 64-bit number, so the calls must run CreateContainerField, then BindContainerField, then lookups
 * through ContainerOfField, and ReleaseContainerField last. The resource loader is a static slot
 * plus a load counter shared by the load, flush and reset methods, and GetSysColor maps Windows
 * colour indexes onto KnownColor values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Garletor.DesktopEditor.Control;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// The functions Module1's glue calls that were native. Those the managed engine reaches do their work here:
/// memory blocks, the resource loader's slot, the container nodes' fields, the clipboard manager's block, system
/// colours. The rest belong to the native engine, which is not in the source; they are declared as the first
/// commit declares its own native functions (extern, no body), and nothing in the managed engine calls them.
/// </summary>
internal partial class Module1
{
    #region Memory

    /// <summary>
    /// A block of unmanaged memory of the given size.
    /// </summary>
    internal static unsafe void* @new(ulong size)
    {
        // Marshal.AllocHGlobal throws OutOfMemoryException instead of returning null when the
        // block cannot be had, and it does not clear the block, so callers that need zeros must
        // write them, as CreateContainerField does.
        return (void*)Marshal.AllocHGlobal(new IntPtr((long)size));
    }

    internal static unsafe void* AllocateAlignedBlock(ulong size)
    {
        return @new(size);
    }

    internal static unsafe void* AllocateLarge(ulong size)
    {
        return @new(size);
    }

    /// <summary>
    /// Frees a block whose address a buffer kept as a number.
    /// </summary>
    internal static void DeallocateBuffer(ulong storage)
    {
        // The number must be an address that came from @new; zero becomes IntPtr.Zero, which
        // FreeHGlobal ignores.
        Marshal.FreeHGlobal(new IntPtr((long)storage));
    }

    internal static void ThrowBadArrayLength()
    {
        throw new OverflowException("The element count is too large for one block of memory.");
    }

    /// <summary>
    /// Shares ThrowBadArrayLength's exception and message, so a caller cannot tell the two length
    /// checks apart by what is thrown.
    /// </summary>
    internal static void ThrowBadArrayNewLength()
    {
        ThrowBadArrayLength();
    }

    /// <summary>
    /// Compares two runs of characters: negative, zero or positive as the first is before, equal to or after
    /// the second.
    /// </summary>
    internal static unsafe int wmemcmp(char* first1, char* first2, ulong count)
    {
        // Characters compare as unsigned 16-bit code units, with no culture or case rules, and a
        // zero count returns 0 without reading either run. Example: "ab" against "ac" with count 2
        // finds a match at 0, then 'b' below 'c' at 1 and returns -1.
        for (ulong i = 0; i < count; i++)
        {
            if (first1[i] != first2[i])
            {
                // Only -1 or 1 comes back, never the difference of the two characters, so callers
                // must test the sign and not the size.
                return first1[i] < first2[i] ? -1 : 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Runs the function when the program ends.
    /// </summary>
    internal static unsafe void _atexit_m(delegate*<void> function)
    {
        // The function pointer is kept as a plain address and cast back inside the handler when
        // ProcessExit fires.
        IntPtr address = (IntPtr)(void*)function;
        // Each call adds its own handler, so a function registered twice runs twice, and handlers
        // run in the order they were added, since ProcessExit invokes its subscribers in
        // subscription order.
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)(void*)address)();
    }

    #endregion

    #region System colours

    /// <summary>
    /// An entry's position is its Windows colour index, so the order must not change: ScrollBar is
    /// 0, WindowText 8 and Info, the last of the 25, is 24.
    /// </summary>
    private static readonly KnownColor[] SystemColorIndexes =
    {
        KnownColor.ScrollBar, KnownColor.Desktop, KnownColor.ActiveCaption, KnownColor.InactiveCaption, KnownColor.Menu,
        KnownColor.Window, KnownColor.WindowFrame, KnownColor.MenuText, KnownColor.WindowText, KnownColor.ActiveCaptionText,
        KnownColor.ActiveBorder, KnownColor.InactiveBorder, KnownColor.AppWorkspace, KnownColor.Highlight, KnownColor.HighlightText,
        KnownColor.Control, KnownColor.ControlDark, KnownColor.GrayText, KnownColor.ControlText, KnownColor.InactiveCaptionText,
        KnownColor.ControlLightLight, KnownColor.ControlDarkDark, KnownColor.ControlLight, KnownColor.InfoText, KnownColor.Info
    };

    /// <summary>
    /// A system colour by its Windows index (COLOR_WINDOWTEXT is 8), packed 0x00BBGGRR; black for an index it
    /// does not know.
    /// </summary>
    internal static uint GetSysColor(int index)
    {
        // Negative indexes and indexes of 25 or more fall outside the table; GetSysColor(30), for
        // example, returns 0, which is black in the packed form.
        if (index < 0 || index >= SystemColorIndexes.Length)
        {
            return 0;
        }
        // System entries of KnownColor are looked up through the current system colour settings,
        // so the same index can give different values if those settings change.
        return ColorConvertor.Convert(Color.FromKnownColor(SystemColorIndexes[index]));
    }

    #endregion

    #region Resource loader

    /// <summary>
    /// An eight-byte unmanaged block that holds the loader's handle; it is null before the first
    /// load and again after FlushResourceLoader, and the other loader methods test it for that.
    /// </summary>
    private static unsafe GroupHandle* s_ResourceSlot;
    /// <summary>
    /// Counts loads since the last flush; ResetResourceLoader lowers it by one and
    /// FlushResourceLoader sets it to zero.
    /// </summary>
    private static int s_ResourceCount;

    /// <summary>
    /// Gives the engine's resource loader the resource manager to take its strings from; the first load also
    /// has the loader cleaned up when the program ends.
    /// </summary>
    internal static unsafe void LoadResourceManager(System.Resources.ResourceManager resourceManager)
    {
        // Only a load with no slot allocates one and registers cleanup; after FlushResourceLoader
        // the next load takes this branch again and registers cleanup anew.
        if (s_ResourceSlot == null)
        {
            s_ResourceSlot = (GroupHandle*)@new(8);
            AllocResourceManagerHandle(s_ResourceSlot);
            RegisterCleanupAtExit();
        }
        // Every load puts its manager in the same slot, replacing the last one, and raises the
        // count. Example: two loads and one ResetResourceLoader leave a count of 1 and the second
        // manager still in the slot.
        SetResourceManagerHandle(s_ResourceSlot, resourceManager);
        s_ResourceCount++;
    }

    /// <summary>
    /// The resource manager the loader holds, or null.
    /// </summary>
    internal static unsafe System.Resources.ResourceManager LoadedResourceManager()
    {
        // Null before any load and after a flush, so callers must handle a missing manager.
        return s_ResourceSlot == null ? null : GetResourceManagerFromHandle(s_ResourceSlot);
    }

    /// <summary>
    /// Empties the loader: its handle and slot are released.
    /// </summary>
    internal static unsafe void FlushResourceLoader()
    {
        if (s_ResourceSlot != null)
        {
            // The handle is freed before the block that stores it, since freeing the block first
            // would leave nothing to read the handle from.
            FreeResourceManagerHandle(s_ResourceSlot);
            Marshal.FreeHGlobal((IntPtr)s_ResourceSlot);
            s_ResourceSlot = null;
        }
        // The count is cleared even when there was no slot, so a flush always leaves the loader at
        // zero users.
        s_ResourceCount = 0;
    }

    /// <summary>
    /// One user of the loader is done with it.
    /// </summary>
    internal static void ResetResourceLoader()
    {
        // The count never goes below zero, and reaching zero here leaves the slot and its manager
        // in place; only FlushResourceLoader releases them.
        if (s_ResourceCount > 0)
        {
            s_ResourceCount--;
        }
    }

    internal static int GetResourceCount()
    {
        return s_ResourceCount;
    }

    #endregion

    #region Container fields and the clipboard manager

    /// <summary>
    /// A new container field: an eight-byte block that BindContainerField fills with a handle to its node.
    /// </summary>
    internal static unsafe AbstractFrameworkContainerField* CreateContainerField()
    {
        // The block comes uncleared from @new, so the zero written next is what ContainerOfField
        // and ReleaseContainerField read as no node bound yet.
        AbstractFrameworkContainerField* field = (AbstractFrameworkContainerField*)@new(8);
        *(long*)field = 0L;
        return field;
    }

    /// <summary>
    /// Puts a weak handle to the node in the field, so that the field does not keep its node alive.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void BindContainerField(AbstractFrameworkContainerField* field, FrameworkContainerNodeBase node)
    {
        // A weak handle lets the node be collected while the field lives; afterwards the handle's
        // Target is null, so ContainerOfField can return null even for a bound field. The handle's
        // IntPtr value is stored as a 64-bit number in the field's eight bytes.
        GCHandle handle = GCHandle.Alloc(node, GCHandleType.Weak);
        *(long*)field = ((IntPtr)handle).ToInt64();
    }

    [SecuritySafeCritical]
    internal static unsafe FrameworkContainerNodeBase ContainerOfField(void* field)
    {
        // The field is read as one 64-bit value; zero means it was never bound.
        long slot = *(long*)field;
        // A collected node gives a null Target, and casting null yields null rather than throwing.
        return slot == 0L ? null : (FrameworkContainerNodeBase)((GCHandle)new IntPtr(slot)).Target;
    }

    /// <summary>
    /// Frees the field's handle and the field.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void ReleaseContainerField(AbstractFrameworkContainerField* field)
    {
        // A null field is ignored, so callers need not check before releasing.
        if (field == null)
        {
            return;
        }
        long slot = *(long*)field;
        // An unbound field holds zero and has no handle to free; a bound one must have its handle
        // freed before the block, or the handle outlives the only record of it.
        if (slot != 0L)
        {
            ((GCHandle)new IntPtr(slot)).Free();
        }
        Marshal.FreeHGlobal((IntPtr)field);
    }

    /// <summary>
    /// The number of fields in a container field: its node's children, start and end nodes included.
    /// </summary>
    internal static unsafe uint ContainerFieldCount(Tree.ContainerField* field)
    {
        // An unbound field or one whose node was collected counts as 0; otherwise the count is the
        // node's _Children list as it stands now.
        FrameworkContainerNodeBase container = ContainerOfField(field);
        return container == null ? 0u : (uint)container._Children.Count;
    }

    /// <summary>
    /// The revision marker of a revision field's node.
    /// </summary>
    internal static unsafe IRevisionMarker GetRevisionMarker(FrameworkRevisionMarkerContainerField* field)
    {
        // The node must be a RevisionMarkerContainerNode or the cast throws InvalidCastException;
        // an unbound or collected field gives null and then a NullReferenceException on
        // RevisionMarker.
        return ((RevisionMarkerContainerNode)ContainerOfField(field)).RevisionMarker;
    }

    /// <summary>
    /// Makes a clipboard manager in its 64-byte block (it starts empty) and returns it.
    /// </summary>
    internal static unsafe Tree.ClipboardManager* CloneClipboardManager(Tree.ClipboardManager* manager)
    {
        // Nothing is read from the block before it is cleared, so the caller must pass at least 64
        // writable bytes and loses whatever they held; the same pointer comes back.
        byte* block = (byte*)manager;
        for (int i = 0; i < 64; i++)
        {
            block[i] = 0;
        }
        return manager;
    }

    internal static unsafe void ReleaseClipboardManager(Tree.ClipboardManager* manager)
    {
        // A null pointer is ignored; any other must be a block from Marshal.AllocHGlobal, such as
        // one from @new, since FreeHGlobal releases it.
        if (manager != null)
        {
            Marshal.FreeHGlobal((IntPtr)manager);
        }
    }

    #endregion

    #region The native engine's functions (not in the source)

    /// <summary>
    /// Each of these declarations carries MethodImplOptions.Unmanaged and PreserveSig and has no
    /// managed body, so its parameter types and order form the contract with the native engine and
    /// must not be changed on the managed side alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void AddInlineMarkRect(TMFC.InlineMarkRectOutline* outline, TMFC.CT_Rect* rect, uint g, uint r, int s, bool t, bool x, uint y);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.KtNode* AllocateKuHead(std.MaAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.KvNode* AllocateKwHead(std.MdAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.KyNode* AllocateKzHead(std.LwAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.LaNode* AllocateLbHead(std.MhAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.LcNode* AllocateLdHead(std.LuAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.LfNode* AllocateLgHead(std.LyAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe long ComputeTwSize(std.TwAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe long ComputeVectorSize(std.VectorAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void CopyRange(std.RangeBuffer* buffer, std.RangeBuffer* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void CopyWideString(std.WideString* text, std.WideString* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DeallocateVector(std.VectorAllocatorTraits* traits, std.VectorAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DeleteCompositeCommandCaller(Tree.CompositeCommandCaller* caller, uint flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DeleteUiNotifier(std.UiNotifierDeleter* deleter, UIAutomation.UiNotifier* notifier);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyKfNodes(std.LvAllocator* allocator, long head);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyNgBlock(std.NgBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyNhBlock(std.NhBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyNiBlock(std.NiBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyNkBlock(std.NkBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyNzBlock(std.NzBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyOaBlock(std.OaBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyOcBlock(std.OcBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void DestroyTagFormat(Format.CT_TagFormat* format);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe std.KvNode* FindKwNode(std.MdAllocator* allocator, long head, uint* key);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeJcStorage(std.JcBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeJhStorage(std.JhBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeKlStorage(std.KlBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeKqStorage(std.KqBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeKsStorage(std.KsBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeKuList(std.KuList* list, std.MaAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeKwList(std.KwList* list, std.MdAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeKzList(std.KzList* list, std.LwAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeLbList(std.LbList* list, std.MhAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeLdList(std.LdList* list, std.LuAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeLgList(std.LgList* list, std.LyAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeNativeHandleDStorage(std.NativeHandleD* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeNodeStorage(std.NodeBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeNpStorage(std.NpBlock* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeRangeStorage(std.RangeBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeSetStorage(std.SetBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeTgStorage(std.TgBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeTqStorage(std.TqStorage* storage, std.TwAllocator* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeUgStorage(std.UgStorage* storage);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void FreeVdStorage(std.VdBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe TmfcBilingualDocument* GetDocumentCore(TmfcBilingualDocument* document);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe IDocumentItemFactory GetDocumentItemFactoryCore(TmfcBilingualDocument* core);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe IPropertiesFactory GetPropertiesFactoryCore(TmfcBilingualDocument* core);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void SetDocumentItemFactoryCore(TmfcBilingualDocument* core, IDocumentItemFactory factory);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe char* GetStringValuePointer(std.WideStringValue* value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe bool IsRowVisible(FrameworkDocumentControl* control, uint row, bool searchHiddenRows);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe bool IsTextRangeSelected(Tree.InputManager* manager, Tree.TextRange* range);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void LeaveCriticalSectionFor(CT_CriticalSection* section);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void RedrawDocumentRange(FrameworkDocumentControl* control, Tree.TextRange* range);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void SelectTextRange(Tree.DocumentControl* control, Tree.TextRange* range);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void ReleaseCallBufferStorage(std.CallBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ReleaseContextHandle(long context);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void ReleaseField(FieldReference* field);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void ReleaseQueueStorage(std.QueueStorage* storage);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void ReleaseTreeReference(TreeReference* reference);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void RemoveContainerField(Tree.ContainerField* container, std.NativeIterator at);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void TidyRange(std.RangeBuffer* buffer);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern unsafe void TidyWideString(std.WideString* text);

    #endregion
}
