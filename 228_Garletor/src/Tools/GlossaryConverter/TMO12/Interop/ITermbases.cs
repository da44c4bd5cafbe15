using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     A collection of opened Termbase objects.
    [ComImport]
    [Guid("1B0AEF26-1A3B-49CB-A6B9-8D678C93321A")]
    [TypeIdentifier]
    public interface ITermbases : IEnumerable
    {
        // Summary:
        //     Returns the opened termbase that has the specified index number or termbase
        //     file path.
        [DispId(0)]
        Termbase this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        // Summary:
        //     The number of opened termbases in the collection.
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        // Summary:
        //     Creates a new termbase.
        // 
        // Parameters:
        //   TermbaseName:
        //     The name of the new termbase.
        // 
        //   Description:
        //     The description for the new termbase.
        // 
        //   TermbaseDefinitionFile:
        //     The path to the file that contains the termbase definition (XDT file).
        // 
        //   TermbaseDestinationFilePath:
        //     The path of the new termbase.
        // Returns:
        //     A Termbase object that represents the newly created termbase.
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Termbase New([In][MarshalAs(UnmanagedType.BStr)][Optional] string TermbaseName, [In][MarshalAs(UnmanagedType.BStr)][Optional] string Description, [In][MarshalAs(UnmanagedType.BStr)][Optional] string TermbaseDefinitionFile, [In][MarshalAs(UnmanagedType.BStr)][Optional] string TermbaseDestinationFilePath);
        // Summary:
        //     Adds a termbase reference to the repository.
        // 
        // Parameters:
        //   Path:
        //     The path of a termbase. When you enter a relative path the TMO will look
        //     in the directory of the entry database.
        // 
        //   Name:
        //     The name of the termbase.
        // 
        //   Description:
        //     The description of the termbase.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Add([In][MarshalAs(UnmanagedType.BStr)] string Path, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Description);
    }
}
