/*
 * Declares the dispatch interface that AddressManagerClass implements. Managed callers hold this
 * interface, and each call is sent through IDispatch by DispId. It lists the same seven members as
 * the class, with the same DispIds, parameter marshaling and return types.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIDispatch means calls are late-bound through IDispatch::Invoke rather than a
    /// vtable. The order of members does not matter here, but every DispId does.
    /// </summary>
    [ComImport, Guid("9097B235-67DE-4BA4-9279-24E8F423CE0B"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAddressManager
    {
        /// <summary>
        /// AddressSearch and ZipSearch take a BSTR keyword, while GetAddressList and
        /// AddressCodeMatch take an IDispatch code object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddressSearch([MarshalAs(UnmanagedType.BStr)] string strKeyword);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetAddressList([MarshalAs(UnmanagedType.IDispatch)] object code);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddressCodeMatch([MarshalAs(UnmanagedType.IDispatch)] object code);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ZipSearch([MarshalAs(UnmanagedType.BStr)] string keyword);
        /// <summary>
        /// AddressSearchThread and CancelSearchThread return plain ints. GetAddressSearchData takes
        /// no arguments and returns an IDispatch object.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int AddressSearchThread([MarshalAs(UnmanagedType.BStr)] string a_strKeyWord);
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetAddressSearchData();
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CancelSearchThread();
    }
}
