/*
 * Declares the ADO properties collection interface; its default indexer takes a VARIANT index,
 * such as an ordinal or a name, and returns a Property interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ADODB {
    [TypeIdentifier]
    [ComImport]
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    public interface Properties : _Collection {
        [DispId(0)]
        Property this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

}
