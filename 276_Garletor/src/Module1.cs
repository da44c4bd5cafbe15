internal partial class Module1 {
    /// <summary>
    /// Returns a fixed limit whatever string is passed. The limit is one below the largest count
    /// AllocateCharBuffer accepts.
    /// </summary>
    internal static unsafe ulong MaxCharCount(std.WideString* e) {
        return 9223372036854775806uL;
    }

    internal static unsafe char* AllocateCharBuffer(std.WideCharAllocator* e, ulong _Count) {
        // Rejecting larger counts keeps the multiplication below from wrapping. The largest
        // accepted count, 9223372036854775807, times 2 is 18446744073709551614, which still fits
        // in a ulong.
        if (_Count > 9223372036854775807uL) {
            ThrowBadArrayLength();
        }

        // Example: 2048 chars give 4096 bytes and take the aligned branch, while 2047 chars give
        // 4094 bytes and go to @new.
        ulong byteCount = _Count * 2uL;
        void* result;
        // A zero count allocates nothing and returns null, so a null result here does not mean the
        // allocation failed.
        if (byteCount == 0uL) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (char*)result;
    }

    internal static unsafe void ReleaseBxtyBlock(std.WideStringValue._Bxty* e) {
    }

    internal static unsafe void ReleaseBpBlock(std.BpBlock* e) {
    }

    internal static unsafe void ReleaseCtRect(TMFC.CT_Rect* e) {
    }

    internal static unsafe void ReleaseInlineMark(TMFC.InlineMark* e) {
    }

    /// <summary>
    /// Turns the 64-bit GCHandle value kept in the first eight bytes of the ClipRegion back into
    /// its managed edit control. A slot zeroed by FreeEditControlHandle makes the GCHandle
    /// conversion throw InvalidOperationException. A target of another type makes the cast throw
    /// InvalidCastException. A handle whose target was never set yields null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe AbstractFrameworkEditControl GetEditControlFromHandle(ClipRegion* e) {
        // The slot holds the handle as a raw long, so it is widened to IntPtr before being
        // converted to a GCHandle.
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (AbstractFrameworkEditControl)handle.Target;
    }

    /// <summary>
    /// Does the same lookup as GetEditControlFromHandle and returns the same object for the same
    /// slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe AbstractFrameworkEditControl ReadEditControlHandle(ClipRegion* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (AbstractFrameworkEditControl)handle.Target;
    }

    /// <summary>
    /// Frees the GCHandle so the edit control is no longer held by it, then zeroes the slot. After
    /// that, Get and Read on this slot throw instead of reaching a released handle, and a second
    /// free throws rather than freeing twice.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeEditControlHandle(ClipRegion* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// Uses the same handle pattern as the edit-control helpers, for a text mark painter kept in a
    /// DragState slot. It returns the handle target cast to the painter interface, or null while
    /// nothing has been set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.DesktopEditor.EditorApi.ITextMarkPainter GetTextMarkPainterFromHandle(DragState* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.DesktopEditor.EditorApi.ITextMarkPainter)handle.Target;
    }

    /// <summary>
    /// Identical in behaviour to GetTextMarkPainterFromHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.DesktopEditor.EditorApi.ITextMarkPainter ReadTextMarkPainterHandle(DragState* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.DesktopEditor.EditorApi.ITextMarkPainter)handle.Target;
    }

    /// <summary>
    /// Frees the painter's handle and clears the DragState slot, so no later lookup can reach the
    /// released handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTextMarkPainterHandle(DragState* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    internal static unsafe void ReleaseRefCountBase(std._Ref_count_base* e) {
    }

    /// <summary>
    /// Passes CleanupResources to _atexit_m as an unmanaged function pointer, so
    /// ResourceInitializer.Cleanup is tied to process exit.
    /// </summary>
    internal static unsafe void RegisterCleanupAtExit() {
        _atexit_m((delegate*<void>)(&CleanupResources));
    }

    /// <summary>
    /// This is the exit callback taken as delegate*&lt;void&gt;, so it must stay static,
    /// parameterless and void.
    /// </summary>
    internal static void CleanupResources() {
        ResourceInitializer.Cleanup();
    }

    /// <summary>
    /// Returns the ResourceManager referenced by the GCHandle in the GroupHandle slot. It is null
    /// until SetResourceManagerHandle stores one.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Resources.ResourceManager GetResourceManagerFromHandle(GroupHandle* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (System.Resources.ResourceManager)handle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle and returns the same slot for chaining. Setting
    /// Target on the local GCHandle copy updates the shared handle-table entry, so the slot needs
    /// no rewrite. The slot must already hold a handle from AllocResourceManagerHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GroupHandle* SetResourceManagerHandle(GroupHandle* e, System.Resources.ResourceManager t) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Frees the ResourceManager handle and zeroes the GroupHandle slot. It releases only the
    /// handle, not the ResourceManager object.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeResourceManagerHandle(GroupHandle* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// Creates a fresh GCHandle with no target and writes its value into the slot, overwriting
    /// whatever was there. The expected order is Alloc, then Set, then Get as often as needed, and
    /// finally one Free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GroupHandle* AllocResourceManagerHandle(GroupHandle* e) {
        // GCHandle.Alloc accepts null, so the handle can exist before the object it will later
        // refer to.
        object? target = null;
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        System.IntPtr pointer = (System.IntPtr)handle;
        *(long*)e = pointer.ToInt64();
        return e;
    }

    /// <summary>
    /// Views the WideString as a WideStringValue and returns the character pointer that
    /// GetStringValuePointer yields for it.
    /// </summary>
    internal static unsafe char* GetCharBufferFromAp(std.WideString* e) {
        return GetStringValuePointer((std.WideStringValue*)e);
    }

    /// <summary>
    /// Normalises tag display text in three passes whose order matters. Control characters go
    /// first, so removing a line break between spaces lets the second pass merge them. For example,
    /// "a \r\n b" becomes "a  b" and then "a b".
    /// </summary>
    internal static string CleanTagText(string tagText) {
        // Removes every character from U+0000 to U+001F, including tab, CR and LF.
        tagText = System.Text.RegularExpressions.Regex.Replace(tagText, "[\\x00-\\x1F]", "");
        // Collapses each run of spaces or tabs into a single space.
        tagText = System.Text.RegularExpressions.Regex.Replace(tagText, "[ \\t]+", " ");
        // Drops every 32-hex-digit run followed by an underscore, wherever it appears. For
        // example, "0123456789abcdef0123456789ABCDEF_Bold" becomes "Bold".
        return System.Text.RegularExpressions.Regex.Replace(tagText, "[0-9a-fA-F]{32}_", "");
    }

    internal static unsafe void VisitContainerFieldForBridge(TagPainterBridge* e, Tree.ContainerField* container) {
    }

    internal static unsafe void VisitTextFieldForBridge(TagPainterBridge* e, Tree.TextField* text) {
    }

    /// <summary>
    /// Returns the Graphics object referenced by the GCHandle in the GraphHandle slot, or null
    /// while the handle's target is unset.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Drawing.Graphics GetGraphicsFromHandle(GraphHandle* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (System.Drawing.Graphics)handle.Target;
    }

    /// <summary>
    /// Points the existing handle at a new Graphics and returns the slot. The handle must come from
    /// AllocGraphicsHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GraphHandle* SetGraphicsHandle(GraphHandle* e, System.Drawing.Graphics t) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Frees the Graphics handle and zeroes the slot. The Graphics object itself is not disposed
    /// here.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGraphicsHandle(GraphHandle* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// Allocates an empty GCHandle into the GraphHandle slot, ready for SetGraphicsHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GraphHandle* AllocGraphicsHandle(GraphHandle* e) {
        object? target = null;
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        System.IntPtr pointer = (System.IntPtr)handle;
        *(long*)e = pointer.ToInt64();
        return e;
    }

    /// <summary>
    /// Resolves the tag painter from the handle stored in the FocusToken; an unset target gives
    /// null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.DesktopEditor.EditorApi.ITagPainter GetTagPainterFromHandle(FocusToken* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.DesktopEditor.EditorApi.ITagPainter)handle.Target;
    }

    /// <summary>
    /// Same lookup as GetTagPainterFromHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.DesktopEditor.EditorApi.ITagPainter ReadTagPainterHandle(FocusToken* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.DesktopEditor.EditorApi.ITagPainter)handle.Target;
    }

    /// <summary>
    /// Replaces the tag painter referenced by the FocusToken's handle and returns the token. The
    /// token must have been prepared by AllocTagPainterSlot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe FocusToken* SetTagPainterHandle(FocusToken* e, Garletor.DesktopEditor.EditorApi.ITagPainter t) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Frees the tag painter handle and clears the FocusToken slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTagPainterHandle(FocusToken* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// A TextPosition is released exactly like a TreeReference, by reinterpreting its storage.
    /// </summary>
    internal static unsafe void ReleaseTextPosition(Tree.TextPosition* e) {
        ReleaseTreeReference((TreeReference*)e);
    }

    internal static unsafe void VisitTmfcContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, Tree.ContainerField* container) {
    }

    internal static unsafe void VisitTmfcTextField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, Tree.TextField* text) {
    }

    internal static unsafe void VisitTmfcBookmarkField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, Tree.BookmarkField* text) {
    }

    internal static unsafe void VisitTmfcPlaceholderField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, Tree.PlaceholderField* placeholder) {
    }

    internal static unsafe void VisitFrameworkStartEndField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkStartEndField* field) {
    }

    internal static unsafe void VisitFrameworkTextField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkTextField* field) {
    }

    internal static unsafe void VisitFrameworkBookmarkField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkBookmarkField* field) {
    }

    internal static unsafe void VisitFrameworkPlaceholderTagField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkPlaceholderTagField* field) {
    }

    internal static unsafe void VisitFrameworkLocationMarkerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkLocationMarkerField* field) {
    }

    internal static unsafe void VisitFrameworkLockedContentContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkLockedContentContainerField* field) {
    }

    internal static unsafe void VisitFrameworkDocumentFragmentContainer(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkDocumentFragmentContainer* container) {
    }

    internal static unsafe void VisitFrameworkDocumentContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkDocumentContainerField* container) {
    }

    /// <summary>
    /// Performs the same release as ReleaseTextPosition, applied to a field iterator's storage.
    /// </summary>
    internal static unsafe void ReleaseFieldIterator(Tree.FieldIterator* e) {
        ReleaseTreeReference((TreeReference*)e);
    }

    internal static unsafe void VisitFrameworkSegmentContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkSegmentContainerField* field) {
    }

    internal static unsafe void VisitFrameworkTagPairContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkTagPairContainerField* field) {
    }

    internal static unsafe void VisitFrameworkOtherMarkerContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkOtherMarkerContainerField* field) {
    }

    internal static unsafe void VisitFrameworkCommentContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkCommentContainerField* container) {
    }

    internal static unsafe void VisitFrameworkRevisionMarkerContainerField(Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReaderImpl* e, FrameworkRevisionMarkerContainerField* container) {
    }

    /// <summary>
    /// Returns the TmfcReader referenced by the GCHandle in the GestureState slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReader GetTmfcReaderFromHandle(GestureState* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.FileTypeSupport.Bilingual.Tmfc.TmfcReader)handle.Target;
    }

    /// <summary>
    /// Frees the TmfcReader handle and zeroes the GestureState slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTmfcReaderHandle(GestureState* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// The buffer holds an optional heap FieldIterator pointer in its first eight bytes. A null
    /// pointer means there is nothing to release.
    /// </summary>
    internal static unsafe void ReleaseGwBuffer(std.GwBuffer* e) {
        Tree.FieldIterator* iterator = (Tree.FieldIterator*)(*(long*)e);
        if (iterator != null) {
            // The tree reference is released while the iterator's memory is still valid. Only then
            // is the 16-byte iterator block deleted.
            ReleaseTreeReference((TreeReference*)iterator);
            delete(iterator, 16uL);
        }
    }

    internal static unsafe void ReleaseGvBlock(std.GvBlock* e) {
    }

    /// <summary>
    /// Returns the font size settings object referenced by the handle in the KeyBinding slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.DesktopEditor.EditorApi.Implementation.EditControlFontSizeSettings GetFontSizeSettingsFromHandle2(KeyBinding* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.DesktopEditor.EditorApi.Implementation.EditControlFontSizeSettings)handle.Target;
    }

    /// <summary>
    /// Points the KeyBinding's existing handle at new font size settings without changing the
    /// stored handle value.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe KeyBinding* SetFontSizeSettingsHandle(KeyBinding* e, Garletor.DesktopEditor.EditorApi.Implementation.EditControlFontSizeSettings t) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Frees the font size settings handle and zeroes the KeyBinding slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeFontSizeSettingsHandle(KeyBinding* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// Creates a handle with no target for the KeyBinding slot. Until SetFontSizeSettingsHandle
    /// runs, lookups return null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe KeyBinding* AllocFontSizeSettingsHandle(KeyBinding* e) {
        object? target = null;
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        System.IntPtr pointer = (System.IntPtr)handle;
        *(long*)e = pointer.ToInt64();
        return e;
    }

    /// <summary>
    /// Returns the display settings referenced by the handle in the KeyMapping slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Garletor.DesktopEditor.EditorApi.Implementation.EditControlDisplaySettings GetDisplaySettingsFromHandle2(KeyMapping* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Garletor.DesktopEditor.EditorApi.Implementation.EditControlDisplaySettings)handle.Target;
    }

    /// <summary>
    /// Stores new display settings into the KeyMapping's existing handle and returns the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe KeyMapping* SetDisplaySettingsHandle(KeyMapping* e, Garletor.DesktopEditor.EditorApi.Implementation.EditControlDisplaySettings t) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Frees the display settings handle and zeroes the KeyMapping slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDisplaySettingsHandle(KeyMapping* e) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)e = 0L;
    }

    /// <summary>
    /// Creates an empty handle for the KeyMapping slot, to be filled by SetDisplaySettingsHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe KeyMapping* AllocDisplaySettingsHandle(KeyMapping* e) {
        object? target = null;
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        System.IntPtr pointer = (System.IntPtr)handle;
        *(long*)e = pointer.ToInt64();
        return e;
    }

    /// <summary>
    /// Creates an empty handle in the FocusToken slot, ready for SetTagPainterHandle. Pair it with
    /// one FreeTagPainterHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe FocusToken* AllocTagPainterSlot(FocusToken* e) {
        object? target = null;
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        System.IntPtr pointer = (System.IntPtr)handle;
        *(long*)e = pointer.ToInt64();
        return e;
    }

    /// <summary>
    /// Copy-assigns _Right into e in two steps: TidyWideString tears down e's current contents,
    /// then CopyWideString copies the source in.
    /// </summary>
    internal static unsafe std.WideString* AssignFrom(std.WideString* e, std.WideString* _Right) {
        // Self-assignment must return early, because tidying e first would otherwise destroy the
        // very text about to be copied.
        if ((long)e == (long)_Right) {
            return e;
        }

        TidyWideString(e);
        CopyWideString(e, _Right);
        return e;
    }

    internal static unsafe void ReleaseHpBlock(std.HpBlock* e) {
    }

    internal static unsafe void ReleaseCtPoint(TMFC.CT_Point* e) {
    }

    /// <summary>
    /// The marker keeps a critical-section pointer in its first eight bytes. Releasing the marker
    /// leaves that section through LeaveCriticalSectionFor.
    /// </summary>
    internal static unsafe void ReleaseCriticalSectionMarker(CT_CriticalSectionMarker* e) {
        LeaveCriticalSectionFor((CT_CriticalSection*)(*(long*)e));
    }

    /// <summary>
    /// Each container release forwards to a block destroyer at the same address. The pairs are Ix
    /// with Jn, Iy with Jl, Hs with Kj, and Iz with Jq.
    /// </summary>
    internal static unsafe void ReleaseIxContainer(std.IxContainer* e) {
        DestroyJnBlock((std.JnBlock*)e);
    }

    internal static unsafe void ReleaseIyContainer(std.IyContainer* e) {
        DestroyJlBlock((std.JlBlock*)e);
    }

    internal static unsafe void ReleaseHsContainer(std.HsContainer* e) {
        DestroyKjBlock((std.KjBlock*)e);
    }

    internal static unsafe void ReleaseIzContainer(std.IzContainer* e) {
        DestroyJqBlock((std.JqBlock*)e);
    }

    /// <summary>
    /// First selects the range through e viewed as a Tree.DocumentControl, then redraws the same
    /// range.
    /// </summary>
    internal static unsafe void RefreshDocumentRange(FrameworkDocumentControl* e, Tree.TextRange* rcco_range) {
        SelectTextRange((Tree.DocumentControl*)e, rcco_range);
        RedrawDocumentRange(e, rcco_range);
    }

    /// <summary>
    /// Forwards to DestroyJxBlock, which frees the Ld list held at this address.
    /// </summary>
    internal static unsafe void ReleaseJeBlock(std.JeBlock* e) {
        DestroyJxBlock((std.JxBlock*)e);
    }

    /// <summary>
    /// Looks in [n_lowerBound, n_upperBound) for a row that IsRowVisible accepts. It tries the
    /// midpoint first, then scans upward to the end, then scans downward from the midpoint to the
    /// lower bound. It returns uint.MaxValue when no row qualifies, so callers must test for that
    /// value. Example with bounds 10 and 20: row 15 is tried, then 16 to 19, then 15 down to 10.
    /// </summary>
    internal static unsafe uint FindNearestVisibleRow(FrameworkDocumentControl* e, uint n_lowerBound, uint n_upperBound, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b_searchHiddenRows) {
        // Shift binds more loosely than subtraction, so this is (upper - lower) / 2 + lower. This
        // form never adds the two bounds together, so large uint bounds cannot overflow.
        uint row = (n_upperBound - n_lowerBound >> 1) + n_lowerBound;
        if (row >= n_lowerBound && row < n_upperBound && IsRowVisible(e, row, b_searchHiddenRows)) {
            return row;
        }

        // The midpoint is saved because the upward loop moves row away from it.
        uint middle = row;
        for (row++; row < n_upperBound; row++) {
            if (IsRowVisible(e, row, b_searchHiddenRows)) {
                return row;
            }
        }

        // The downward scan starts at the midpoint itself, so that row is tested a second time.
        uint backRow = middle;
        if (middle >= n_lowerBound) {
            while (true) {
                if (IsRowVisible(e, backRow, b_searchHiddenRows)) {
                    return backRow;
                }

                // Stopping at the lower bound before decrementing keeps the uint from wrapping
                // below zero when n_lowerBound is 0.
                if (backRow == n_lowerBound) {
                    break;
                }

                backRow--;
            }
        }

        return uint.MaxValue;
    }

    internal static unsafe void ReleaseJgBlock(std.JgBlock* e) {
        DestroyJtBlock((std.JtBlock*)e);
    }

    /// <summary>
    /// Move-assigns the notifier owned by _Right into e. The source slot is cleared, e takes the
    /// pointer, and the notifier e held before is deleted only after the new one is in place. If e
    /// and _Right are the same slot, the pointer is read, cleared and written back, and nothing is
    /// deleted.
    /// </summary>
    internal static unsafe std.UiNotifierPtr* MoveAssignUiNotifier(std.UiNotifierPtr* e, std.UiNotifierPtr* _Right) {
        UIAutomation.UiNotifier* incoming = (UIAutomation.UiNotifier*)(*(long*)_Right);
        *(long*)_Right = 0L;
        UIAutomation.UiNotifier* previous = (UIAutomation.UiNotifier*)(*(long*)e);
        *(long*)e = (long)incoming;
        if (previous != null) {
            // The deleter is reached through the same address as the pointer slot.
            DeleteUiNotifier((std.UiNotifierDeleter*)e, previous);
        }

        return e;
    }

    /// <summary>
    /// Frees the Ld node list, passing the block's address as both the list and its allocator.
    /// </summary>
    internal static unsafe void DestroyJxBlock(std.JxBlock* e) {
        FreeLdList((std.LdList*)e, (std.LuAllocator*)e);
    }

    /// <summary>
    /// Hands the 64-bit context value at the start of the handle to ReleaseContextHandle.
    /// </summary>
    internal static unsafe void ReleaseKaHandle(msclr.interop.details.KaHandle* e) {
        ReleaseContextHandle(*(long*)e);
    }

    /// <summary>
    /// Forwards to DestroyKfStorage, which frees the nodes and then the head.
    /// </summary>
    internal static unsafe void DestroyKfBlock(std.KfBlock* e) {
        DestroyKfStorage(e);
    }

    /// <summary>
    /// Like DestroyJxBlock, the Jq, Kj, Jl, Jn and Jt destroyers each free one list type, using the
    /// block address as the allocator too.
    /// </summary>
    internal static unsafe void DestroyJqBlock(std.JqBlock* e) {
        FreeKzList((std.KzList*)e, (std.LwAllocator*)e);
    }

    internal static unsafe void DestroyKjBlock(std.KjBlock* e) {
        FreeLgList((std.LgList*)e, (std.LyAllocator*)e);
    }

    internal static unsafe void DestroyJlBlock(std.JlBlock* e) {
        FreeKuList((std.KuList*)e, (std.MaAllocator*)e);
    }

    internal static unsafe void DestroyKlBlock(std.KlBlock* e) {
        FreeKlStorage(e);
    }

    internal static unsafe void DestroyJnBlock(std.JnBlock* e) {
        FreeKwList((std.KwList*)e, (std.MdAllocator*)e);
    }

    /// <summary>
    /// Deletes the notifier only when the slot is non-zero. The slot value itself is left as it is.
    /// </summary>
    internal static unsafe void ReleaseJjIfSet(std.UiNotifierPtr* e) {
        ulong notifier = *(ulong*)e;
        if (notifier != 0L) {
            DeleteUiNotifier((std.UiNotifierDeleter*)e, (UIAutomation.UiNotifier*)notifier);
        }
    }

    /// <summary>
    /// Replaces the edit control referenced by the ClipRegion's handle and returns the slot. The
    /// slot must hold a handle from AllocEditControlHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ClipRegion* SetEditControlHandle(ClipRegion* e, AbstractFrameworkEditControl t) {
        System.IntPtr pointer = (System.IntPtr)(*(long*)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Creates an empty GCHandle in the ClipRegion slot. Pair it with exactly one
    /// FreeEditControlHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ClipRegion* AllocEditControlHandle(ClipRegion* e) {
        object? target = null;
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        System.IntPtr pointer = (System.IntPtr)handle;
        *(long*)e = pointer.ToInt64();
        return e;
    }

    /// <summary>
    /// The Jh, Jc, Kq, Ks and NativeHandleD destroyers each hand the whole cleanup to their
    /// matching storage-freeing call.
    /// </summary>
    internal static unsafe void DestroyJhBlock(std.JhBlock* e) {
        FreeJhStorage(e);
    }

    internal static unsafe void DestroyJcBlock(std.JcBlock* e) {
        FreeJcStorage(e);
    }

    internal static unsafe void DestroyJtBlock(std.JtBlock* e) {
        FreeLbList((std.LbList*)e, (std.MhAllocator*)e);
    }

    internal static unsafe void DestroyKqBlock(std.KqBlock* e) {
        FreeKqStorage(e);
    }

    internal static unsafe void DestroyKsBlock(std.KsBlock* e) {
        FreeKsStorage(e);
    }

    internal static unsafe void DestroyCuBlock(std.NativeHandleD* e) {
        FreeNativeHandleDStorage(e);
    }

    /// <summary>
    /// Builds an iterator by storing the node pointer in its first eight bytes. The list argument
    /// is not stored, and the other Init helpers below follow the same pattern.
    /// </summary>
    internal static unsafe std.MjIterator* InitMjNode(std.MjIterator* e, std.LcNode* _Pnode, std.LdList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    internal static unsafe std.MlIterator* InitMlNode(std.MlIterator* e, std.LhNode* _Pnode, std.LiList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    /// <summary>
    /// Destroys the nodes reachable from the head pointer at the start of the block, then deletes
    /// the head itself as a 24-byte allocation. That is the same element size AllocLvArray uses.
    /// </summary>
    internal static unsafe void DestroyKfStorage(std.KfBlock* e) {
        DestroyKfNodes((std.LvAllocator*)e, *(long*)e);
        ulong bytes = 24uL;
        delete((void*)(*(long*)e), bytes);
    }

    internal static unsafe std.MpIterator* InitMpNode(std.MpIterator* e, std.LfNode* _Pnode, std.LgList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    /// <summary>
    /// Returns a fixed capacity that ignores the block passed in. It equals the count limit of
    /// AllocMbArray and AllocMfArray.
    /// </summary>
    internal static unsafe ulong MaxKlCount(std.KlBlock* e) {
        return 1152921504606846975uL;
    }

    /// <summary>
    /// This variant stores an element pointer, _Parg, instead of a list node; the vector argument
    /// is ignored.
    /// </summary>
    internal static unsafe std.KmIterator* InitKmNode(std.KmIterator* e, NativeHandleB* _Parg, std._Container_base0* _Pvector) {
        *(long*)e = (long)_Parg;
        return e;
    }

    internal static unsafe std.IeIterator* InitIeNode(std.IeIterator* e, std.KvNode* _Pnode, std.KwList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    /// <summary>
    /// Equals the limit AllocMzArray accepts for four-byte elements.
    /// </summary>
    internal static unsafe ulong MaxJhCount(std.JhBlock* e) {
        return 4611686018427387903uL;
    }

    /// <summary>
    /// Has the same value as MaxKlCount, the 16-byte allocators' bound.
    /// </summary>
    internal static unsafe ulong MaxJcCount(std.JcBlock* e) {
        return 1152921504606846975uL;
    }

    internal static unsafe std.IkIterator* InitIkNode(std.IkIterator* e, std.LaNode* _Pnode, std.LbList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    internal static unsafe std.MrIterator* InitMrNode(std.MrIterator* e, std.LjNode* _Pnode, std.LkList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    internal static unsafe std.EoIterator* InitEoNode(std.EoIterator* e, std.EeNode* _Pnode, std.EfList* _Plist) {
        *(long*)e = (long)_Pnode;
        return e;
    }

    /// <summary>
    /// Unpacks each argument from its pointer and forwards it to AddInlineMarkRect. Signed values
    /// are reinterpreted as uint, so -1 arrives as 4294967295. Each bool is read as its raw byte,
    /// and any non-zero byte counts as true.
    /// </summary>
    internal static unsafe void ApplyInlineMarkRect(TMFC.InlineMarkRectOutline* _Obj, TMFC.CT_Rect** e, int* g, uint* r, int* s, bool* t, bool* x, int* y) {
        AddInlineMarkRect(_Obj, *e, (uint)(*g), (uint)(*(int*)r), *s, *(byte*)t != 0, *(byte*)x != 0, (uint)(*y));
    }

    /// <summary>
    /// Mx and Mu forward to the Oc and Ni destroyers at the same address.
    /// </summary>
    internal static unsafe void DestroyMxBlock(std.MxBlock* e) {
        DestroyOcBlock((std.OcBlock*)e);
    }

    internal static unsafe void DestroyMuBlock(std.MuBlock* e) {
        DestroyNiBlock((std.NiBlock*)e);
    }

    /// <summary>
    /// Stores a freshly allocated Ld head as the block's head pointer. Any previous value is
    /// overwritten, so this belongs where the block holds no head yet; the other Rebind helpers
    /// behave the same.
    /// </summary>
    internal static unsafe void RebindJxBlock(std.JxBlock* e) {
        *(long*)e = (long)AllocateLdHead((std.LuAllocator*)e);
    }

    /// <summary>
    /// Uses the AllocateCharBuffer scheme with 32-byte elements. The bound 576460752303423487 times
    /// 32 is 18446744073709551584, still inside a ulong. 128 elements is the first count that
    /// reaches 4096 bytes and the aligned allocator.
    /// </summary>
    internal static unsafe std.LhNode* AllocNbArray(std.NbAllocator* e, ulong _Count) {
        if (_Count > 576460752303423487uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 32uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.LhNode*)result;
    }

    internal static unsafe std.LeNode* AllocLvArray(std.LvAllocator* e, ulong _Count) {
        if (_Count > 768614336404564650uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 24uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.LeNode*)result;
    }

    /// <summary>
    /// Matches the AllocLvArray bound, the allocator whose 24-byte size DestroyKfStorage also uses.
    /// </summary>
    internal static unsafe ulong MaxKfCount(std.KfBlock* e) {
        return 768614336404564650uL;
    }

    /// <summary>
    /// Installs a new Kz head from the block's allocator; the neighbouring Rebind helpers do the
    /// same for Lg, Ku, Kw and Lb.
    /// </summary>
    internal static unsafe void RebindJqBlock(std.JqBlock* e) {
        *(long*)e = (long)AllocateKzHead((std.LwAllocator*)e);
    }

    internal static unsafe void RebindKjBlock(std.KjBlock* e) {
        *(long*)e = (long)AllocateLgHead((std.LyAllocator*)e);
    }

    internal static unsafe void RebindJlBlock(std.JlBlock* e) {
        *(long*)e = (long)AllocateKuHead((std.MaAllocator*)e);
    }

    internal static unsafe void RebindJnBlock(std.JnBlock* e) {
        *(long*)e = (long)AllocateKwHead((std.MdAllocator*)e);
    }

    internal static unsafe void RebindJtBlock(std.JtBlock* e) {
        *(long*)e = (long)AllocateLbHead((std.MhAllocator*)e);
    }

    /// <summary>
    /// Equals the bound of the 32-byte allocators, as does MaxCuCount.
    /// </summary>
    internal static unsafe ulong MaxKqCount(std.KqBlock* e) {
        return 576460752303423487uL;
    }

    internal static unsafe void DestroyNpBlock(std.NpBlock* e) {
        FreeNpStorage(e);
    }

    /// <summary>
    /// Identical in bounds and branches to AllocNbArray, but returns ErNode storage.
    /// </summary>
    internal static unsafe std.ErNode* AllocEsArray(std.EsAllocator* e, ulong _Count) {
        if (_Count > 576460752303423487uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 32uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.ErNode*)result;
    }

    /// <summary>
    /// Matches the 32-byte allocators' bound.
    /// </summary>
    internal static unsafe ulong MaxCuCount(std.NativeHandleD* e) {
        return 576460752303423487uL;
    }

    /// <summary>
    /// These forwarders reinterpret each block as the block type that owns its storage. Nr shares
    /// DestroyNiBlock with Mu, and Nw shares DestroyNzBlock with Og.
    /// </summary>
    internal static unsafe void DestroyNqBlock(std.NqBlock* e) {
        DestroyNkBlock((std.NkBlock*)e);
    }

    internal static unsafe void DestroyNrBlock(std.NrBlock* e) {
        DestroyNiBlock((std.NiBlock*)e);
    }

    internal static unsafe void DestroyNsBlock(std.NsBlock* e) {
        DestroyNhBlock((std.NhBlock*)e);
    }

    internal static unsafe void DestroyNtBlock(std.NtBlock* e) {
        DestroyNgBlock((std.NgBlock*)e);
    }

    internal static unsafe void DestroyNwBlock(std.NwBlock* e) {
        DestroyNzBlock((std.NzBlock*)e);
    }

    /// <summary>
    /// Matches AllocLyArray's bound for 56-byte elements: 329406144173384850 times 56 is
    /// 18446744073709551600.
    /// </summary>
    internal static unsafe ulong MaxKjCount(std.KjBlock* e) {
        return 329406144173384850uL;
    }

    /// <summary>
    /// Matches AllocMaArray's bound for 48-byte elements. MaxJtCount returns the same value for
    /// AllocMhArray.
    /// </summary>
    internal static unsafe ulong MaxJlCount(std.JlBlock* e) {
        return 384307168202282325uL;
    }

    /// <summary>
    /// Uses 16-byte elements, so 256 of them reach 4096 bytes and the aligned path.
    /// </summary>
    internal static unsafe ShapeCache* AllocMbArray(std.MbAllocator* e, ulong _Count) {
        if (_Count > 1152921504606846975uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 16uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (ShapeCache*)result;
    }

    internal static unsafe ulong MaxJnCount(std.JnBlock* e) {
        return 576460752303423487uL;
    }

    internal static unsafe ulong MaxJtCount(std.JtBlock* e) {
        return 384307168202282325uL;
    }

    /// <summary>
    /// Same 16-byte layout and bound as AllocMbArray, returning NativeHandleB storage.
    /// </summary>
    internal static unsafe NativeHandleB* AllocMfArray(std.MfAllocator* e, ulong _Count) {
        if (_Count > 1152921504606846975uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 16uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (NativeHandleB*)result;
    }

    /// <summary>
    /// Uses four-byte int elements; 1024 ints is the first count that takes the aligned path.
    /// </summary>
    internal static unsafe int* AllocMzArray(std.MzAllocator* e, ulong _Count) {
        if (_Count > 4611686018427387903uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 4uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (int*)result;
    }

    internal static unsafe void DestroyOfBlock(std.OfBlock* e) {
        DestroyOaBlock((std.OaBlock*)e);
    }

    internal static unsafe void DestroyOgBlock(std.OgBlock* e) {
        DestroyNzBlock((std.NzBlock*)e);
    }

    internal static unsafe std.LcNode* AllocLuArray(std.LuAllocator* e, ulong _Count) {
        if (_Count > 461168601842738790uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 40uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.LcNode*)result;
    }

    /// <summary>
    /// Mirrors the AllocLuArray bound.
    /// </summary>
    internal static unsafe ulong MaxJxCount(std.JxBlock* e) {
        return 461168601842738790uL;
    }

    /// <summary>
    /// Uses 64-byte elements. 64 of them make exactly 4096 bytes and already go to
    /// AllocateAlignedBlock, because the test is &gt;=.
    /// </summary>
    internal static unsafe std.KyNode* AllocLwArray(std.LwAllocator* e, ulong _Count) {
        if (_Count > 288230376151711743uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 64uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.KyNode*)result;
    }

    /// <summary>
    /// Mirrors the AllocLwArray bound.
    /// </summary>
    internal static unsafe ulong MaxJqCount(std.JqBlock* e) {
        return 288230376151711743uL;
    }

    internal static unsafe std.LfNode* AllocLyArray(std.LyAllocator* e, ulong _Count) {
        if (_Count > 329406144173384850uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 56uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.LfNode*)result;
    }

    internal static unsafe std.KtNode* AllocMaArray(std.MaAllocator* e, ulong _Count) {
        if (_Count > 384307168202282325uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 48uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.KtNode*)result;
    }

    /// <summary>
    /// Same 32-byte scheme and bound as AllocNbArray, returning KvNode storage.
    /// </summary>
    internal static unsafe std.KvNode* AllocMdArray(std.MdAllocator* e, ulong _Count) {
        if (_Count > 576460752303423487uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 32uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.KvNode*)result;
    }

    /// <summary>
    /// Same 48-byte scheme as AllocMaArray, returning LaNode storage.
    /// </summary>
    internal static unsafe std.LaNode* AllocMhArray(std.MhAllocator* e, ulong _Count) {
        if (_Count > 384307168202282325uL) {
            ThrowBadArrayLength();
        }

        ulong byteCount = _Count * 48uL;
        void* result;
        if (byteCount == 0L) {
            result = null;
        }
        else if (byteCount >= 4096uL) {
            result = AllocateAlignedBlock(byteCount);
        }
        else {
            result = @new(byteCount);
        }

        return (std.LaNode*)result;
    }

    /// <summary>
    /// Reads the head pointer from the first eight bytes and lets FindKwNode search from it for key
    /// g. The block's address doubles as the allocator.
    /// </summary>
    internal static unsafe std.KvNode* LocateJnNode(std.JnBlock* e, uint* g) {
        long head = *(long*)e;
        return FindKwNode((std.MdAllocator*)e, head, g);
    }

    /// <summary>
    /// Removes the entry at the iterator by passing e, viewed as a Tree.ContainerField, to
    /// RemoveContainerField.
    /// </summary>
    internal static unsafe void ApplyContainerField(AbstractFrameworkContainerField* e, std.NativeIterator at) {
        RemoveContainerField((Tree.ContainerField*)e, at);
    }

    /// <summary>
    /// Always returns null, so callers get no node for a structure paragraph unit.
    /// </summary>
    internal static unsafe Garletor.DesktopEditor.EditorApi.INode GetStructureParagraphNode(FrameworkStructureParagraphUnitContainerField* e) {
        return null;
    }

    /// <summary>
    /// Returns true only for revision markers whose type is Delete or FeedbackDeleted; every other
    /// type gives false. The result is marshalled as a one-byte bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTrackedRevisionMarker(FrameworkRevisionMarkerContainerField* e) {
        // GetRevisionMarker is called once per comparison, so a Delete marker is fetched once and
        // any other type twice.
        return (byte)((GetRevisionMarker(e).Properties.RevisionType == Garletor.FileTypeSupport.Framework.BilingualApi.RevisionType.Delete || GetRevisionMarker(e).Properties.RevisionType == Garletor.FileTypeSupport.Framework.BilingualApi.RevisionType.FeedbackDeleted) ? 1u : 0u) != 0;
    }
}
