/*
 * Binds a creatable COM coclass with three dispatch members: one adds a position object, one
 * clears the positions, and Execute returns an IDispatch result object.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DispIds 1 to 3 must match IGReachableArea, which declares the same three members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("153FAA85-666F-4353-AC4F-33114FD70A96"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GReachableAreaClass : IGReachableArea, GReachableArea
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Execute();
        /// <summary>
        /// The position object is passed as an IDispatch pointer, and the int return is handed back
        /// as it is.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PointsAdd([MarshalAs(UnmanagedType.IDispatch)] object pMappos);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PointsRemoveAll();
    }
}
