/*
 * Binds a creatable COM coclass that implements IGRouteResult with one indexed getter and one
 * member that clears.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("7F3CFBA0-03FC-46CC-8992-79E22BAEDDA5"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GRouteResultClass : IGRouteResult, GRouteResult
    {
        /// <summary>
        /// Both indices are ints passed by value, and the segment comes back as an IDispatch
        /// object.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetRouteSegment(int PartsIndex, int SegmentsIndex);
        /// <summary>
        /// Returns a short, unlike the int returns on the engine classes.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short RemoveAll();
    }
}
