/*
 * Binds a COM coclass so that managed code can create it with new and call seven members through
 * dispatch. Every method is extern, and the runtime forwards each call to the COM object by its
 * DispId. Keyword strings go out as BSTRs. Most results come back as IDispatch objects, which the
 * caller must cast to an interface or use dynamically.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class identifier used when the object is created. ClassInterface None means
    /// no class interface is generated, so members are reached through IAddressManager. Each DispId
    /// here must equal the one on that interface so that both paths reach the same member.
    /// </summary>
    [Guid("EB9B769C-FA00-47C9-A930-2EECC471E67D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AddressManagerClass : IAddressManager, AddressManager
    {
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddressSearch([MarshalAs(UnmanagedType.BStr)] string strKeyword);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAddressList([MarshalAs(UnmanagedType.IDispatch)] object code);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddressCodeMatch([MarshalAs(UnmanagedType.IDispatch)] object code);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object ZipSearch([MarshalAs(UnmanagedType.BStr)] string keyword);
        /// <summary>
        /// Unlike the search methods above, this returns a plain int instead of an object. Its
        /// keyword is still marshaled as a BSTR.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AddressSearchThread([MarshalAs(UnmanagedType.BStr)] string a_strKeyWord);
        /// <summary>
        /// DispId 0x10 is 16 and the 0x11 below is 17, continuing after 15 above.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAddressSearchData();
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int CancelSearchThread();
    }
}
