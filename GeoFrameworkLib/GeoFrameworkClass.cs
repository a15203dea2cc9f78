/*
 * Binds the top-level COM control class. It raises events and exposes one member, which returns an
 * IDispatch object.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FControl and FLicensed mark this as a licensed control, so creating it goes through
    /// licensing. ComSourceInterfaces names _DGeoFrameworkEvents as the event source, which
    /// _DGeoFrameworkEvents_Event surfaces as .NET events.
    /// </summary>
    [Guid("EF3F2113-C041-434B-8F67-EA7CC4C19DF2"), ComSourceInterfaces(typeof(_DGeoFrameworkEvents)), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    public class GeoFrameworkClass : _DGeoFramework, GeoFramework, _DGeoFrameworkEvents_Event
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object EnumInterfaceSets();
    }
}
