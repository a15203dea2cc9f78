/*
 * Declares the one-member dispatch interface that GReachableResultClass implements.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("4214C06C-6932-4B33-9B74-45106E16C64C")]
    public interface IGReachableResult
    {
        /// <summary>
        /// DispId 2 must equal the class declaration so that both routes reach the same member.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetRearchableArea();
    }
}
