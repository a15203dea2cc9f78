/*
 * Binds a creatable COM coclass that implements IGRouteSegment with a single member.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("46AF35C3-0578-4AA3-BD08-ABCB8C713F27"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GRouteSegmentClass : IGRouteSegment, GRouteSegment
    {
        /// <summary>
        /// Takes no arguments and returns an IDispatch object through DispId 4.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetSegmentPoints();
    }
}
