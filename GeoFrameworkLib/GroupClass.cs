/*
 * Binds a creatable COM coclass whose members add, look up and release children keyed by string
 * IDs. Each Add method takes geometry: one position object or one list object, plus a radius or a
 * width and height where needed. They also take a Name, a visible flag and an ID, and return a
 * BSTR. The typed Get methods look a child up by an ID string and return an IDispatch object. The
 * Release methods remove one child or all of them and return a short.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("98C7A916-E97A-48A3-A25E-22392214D6E0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class GroupClass : IGroup, Group
    {
        /// <summary>
        /// The position is passed as an IDispatch object, the caller supplies elementID, and the
        /// string result comes back as a BSTR.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddPoint([MarshalAs(UnmanagedType.IDispatch)] object Mappos, [MarshalAs(UnmanagedType.BStr)] string Name, bool visible, [MarshalAs(UnmanagedType.BStr)] string elementID);
        /// <summary>
        /// AddPolyline and AddPolygon take the whole list of positions as one IDispatch object
        /// rather than an array.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddPolyline([MarshalAs(UnmanagedType.IDispatch)] object MapposList, [MarshalAs(UnmanagedType.BStr)] string Name, bool visible, [MarshalAs(UnmanagedType.BStr)] string elementID);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddPolygon([MarshalAs(UnmanagedType.IDispatch)] object MapposList, [MarshalAs(UnmanagedType.BStr)] string Name, bool visible, [MarshalAs(UnmanagedType.BStr)] string elementID);
        /// <summary>
        /// AddCircle adds a double Radius between the position and the name. AddRect further down
        /// adds width and height in the same place.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddCircle([MarshalAs(UnmanagedType.IDispatch)] object Mappos, double Radius, [MarshalAs(UnmanagedType.BStr)] string Name, bool visible, [MarshalAs(UnmanagedType.BStr)] string elementID);
        /// <summary>
        /// AddGroup is the only Add method without geometry, and it names its ID parameter groupID
        /// instead of elementID.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddGroup([MarshalAs(UnmanagedType.BStr)] string Name, bool visible, [MarshalAs(UnmanagedType.BStr)] string groupID);
        /// <summary>
        /// Returns the child IDs as one IDispatch object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetChildrenIdList();
        /// <summary>
        /// GetChild returns an untyped IDispatch object. GetGroup, GetMapPoint, GetPolyline,
        /// GetPolygon, GetCircle and GetRect take the same kind of string ID and differ in their
        /// DispId.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetChild([MarshalAs(UnmanagedType.BStr)] string childID);
        /// <summary>
        /// ReleaseChildren, ApplyStyle2Children and ReleaseChild each return a short.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short ReleaseChildren();
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short ApplyStyle2Children();
        /// <summary>
        /// The DispIds jump from 9 to 11 here. A call reaches its member by number, so these values
        /// must not be renumbered to close the gap.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetGroup([MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetMapPoint([MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetPolyline([MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetPolygon([MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetCircle([MarshalAs(UnmanagedType.BStr)] string Id);
        /// <summary>
        /// AddPoiList takes a single list object and returns a BSTR, with no Name, visible flag or
        /// ID arguments.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddPoiList([MarshalAs(UnmanagedType.IDispatch)] object PoiList);
        /// <summary>
        /// AddRect is DispId 0x11 (17), GetRect is 0x12 (18) and ReleaseChild is 0x13 (19).
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddRect([MarshalAs(UnmanagedType.IDispatch)] object Mappos, double width, double height, [MarshalAs(UnmanagedType.BStr)] string Name, bool visible, [MarshalAs(UnmanagedType.BStr)] string elementID);
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetRect([MarshalAs(UnmanagedType.BStr)] string Id);
        /// <summary>
        /// Removes the one child named by elementID, whereas ReleaseChildren above takes no ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern short ReleaseChild([MarshalAs(UnmanagedType.BStr)] string elementID);
    }
}
