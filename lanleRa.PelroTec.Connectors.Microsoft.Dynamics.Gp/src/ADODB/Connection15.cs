/*
 * Declares the ADO connection COM interface by its GUID so TypeIdentifier lets it match an
 * equivalent type, exposing only ConnectionString; DispId 0 makes that the default member, passed
 * across COM as a BSTR.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ADODB {
    [TypeIdentifier]
    [ComImport]
    [Guid("00000515-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("ConnectionString")]
    public interface Connection15 : _ADO {
        [DispId(0)]
        string ConnectionString { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

}
