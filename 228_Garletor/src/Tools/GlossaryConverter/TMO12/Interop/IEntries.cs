using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     Collection of terminology entries.
    [ComImport]
    [Guid("602F4B00-405F-4623-B6AE-F9609C1E2F6E")]
    [DefaultMember("Item")]
    [TypeIdentifier]
    public interface IEntries
    {
        // Summary:
        //     Returns the termbase entry with the specified ID.
        // 
        // Parameters:
        //   EntryID:
        //     The unique ID of an entry.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Entry Item([In] int EntryID);

        // Summary:
        //     Adds a new entry to the termbase.
        // 
        // Parameters:
        //   EntryXML:
        //     The entry XML. The entry XML must be UTF-16 encoded, and it must comply to
        //     the current allowed structure of the termbase.
        // 
        //   Incomplete:
        //     Determines whether the entry is incomplete (True) or not (False).
        //     An entry is regarded as incomplete unless it has at least 1 term,
        //     a legal entry marker and is valid and/or complete according to the data category rules defined in the termbase.
        // Returns:
        //     A TermbaseEntry object that represents the newly added entry.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Entry New([In][MarshalAs(UnmanagedType.BStr)] string EntryXML, [In] bool Incomplete);
    }
}
