/*
 * Declares the ADO property interface with a read-write Value marshalled as a VARIANT, so any
 * COM-compatible value can be read or set through its default member.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ADODB {
    [TypeIdentifier]
    [DefaultMember("Value")]
    [ComImport]
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    public interface Property {
        [DispId(0)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }

}
