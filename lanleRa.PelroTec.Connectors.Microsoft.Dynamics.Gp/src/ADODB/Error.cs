/*
 * Declares the ADO error COM interface with only a read-only Description, returned as a BSTR and
 * marked as its default member.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ADODB {
    [TypeIdentifier]
    [DefaultMember("Description")]
    [ComImport]
    [Guid("00000500-0000-0010-8000-00AA006D2EA4")]
    public interface Error {
        [DispId(0)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
