/*
 * Binds a creatable COM coclass with the same three-member shape as GReachableAreaClass: add a
 * position, clear the positions, and Execute returning an IDispatch object.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("AE633AA9-B92C-4B9D-A525-873F4AB1D1E4"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GRouteEngineClass : IGRouteEngine, GRouteEngine
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Execute();
        /// <summary>
        /// Here PointsAdd is DispId 0x12 (18) and PointsRemoveAll is 0x13 (19), not 2 and 3 as in
        /// GReachableAreaClass. The two classes do not share DispIds even though their signatures
        /// match.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PointsAdd([MarshalAs(UnmanagedType.IDispatch)] object pMappos);
        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PointsRemoveAll();
    }
}
