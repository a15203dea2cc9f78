/*
 * Declares the dispatch interface that GRouteEngineClass implements, with the same signatures as
 * IGReachableArea.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ED1F7281-47EF-428D-A49A-70CB19640F1E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IGRouteEngine
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Execute();
        /// <summary>
        /// These DispIds are 0x12 (18) and 0x13 (19). They match GRouteEngineClass but not
        /// IGReachableArea, so the DispIds of that interface cannot be reused here.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PointsAdd([MarshalAs(UnmanagedType.IDispatch)] object pMappos);
        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PointsRemoveAll();
    }
}
