/*
 * Declares the dispatch interface that GRouteResultClass implements, with one indexed getter and
 * one member that clears.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("645690A1-B226-4E0E-8BA1-5F6CB44EBEF2"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IGRouteResult
    {
        /// <summary>
        /// Takes two int indices and returns the segment as an IDispatch object. RemoveAll below
        /// returns a short.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetRouteSegment(int PartsIndex, int SegmentsIndex);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short RemoveAll();
    }
}
