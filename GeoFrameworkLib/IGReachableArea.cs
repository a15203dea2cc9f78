/*
 * Declares the dispatch interface that GReachableAreaClass implements, with DispIds 1 to 3
 * matching the class.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls are late-bound through IDispatch, so each DispId, not the member order, decides which
    /// member runs.
    /// </summary>
    [ComImport, Guid("2DBD9B0B-1A44-4883-8246-D78A5A9D0A00"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IGReachableArea
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Execute();
        /// <summary>
        /// PointsAdd takes one position as an IDispatch object and PointsRemoveAll takes nothing;
        /// both return an int.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PointsAdd([MarshalAs(UnmanagedType.IDispatch)] object pMappos);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PointsRemoveAll();
    }
}
