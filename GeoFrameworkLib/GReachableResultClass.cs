/*
 * Binds a creatable COM coclass that implements IGReachableResult with one parameterless member.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("E5D9526B-E0C1-479C-9ED4-316D6744985F"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GReachableResultClass : IGReachableResult, GReachableResult
    {
        /// <summary>
        /// Returns an IDispatch object. Binding goes by DispId 2, not by the member's name.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetRearchableArea();
    }
}
