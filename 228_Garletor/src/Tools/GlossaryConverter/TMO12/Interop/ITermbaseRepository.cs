using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     Provides methods and properties to access the list of termbases that are
    //     specified in MultiTerm.
    [ComImport]
    [TypeIdentifier]
    [Guid("6F9BCFE7-E259-48E3-8994-F9928EA379E2")]
    public interface ITermbaseRepository
    {
        // Summary:
        //     Returns the Termbases object, which lets you create new termbases, or
        //     search for and delete existing termbases.
        [DispId(3)]
        Termbases Termbases { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        // Summary:
        //     Connects the MultiTerm user who has the specified user ID and password.
        // 
        // Parameters:
        //   UserId:
        //     The user ID of the MultiTerm user to use for the connection.
        // 
        //   Password:
        //     The user password of the MultiTerm user to use for the connection.
        //     The password is given in encrypted form.
        // Returns:
        //     One of the MtUserType (12)
        //     constants indicating if the connection was authorized or not.
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        MtUserType Connect([In][MarshalAs(UnmanagedType.BStr)] string UserId, [In][MarshalAs(UnmanagedType.BStr)] string Password);
        // Summary:
        //     Disconnects the current user, if any.
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect();
    }
}
