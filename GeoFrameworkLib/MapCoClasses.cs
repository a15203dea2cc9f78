/*
 * Declares the managed view of a COM geographic server's automation objects: polygon and polyline
 * shapes, position and POI lists, search and matching results, metadata, object collections and
 * their manager, routing, a geo-decode manager, and the map control's dispatch and event
 * interfaces. Most objects appear as three types: a dispatch-only I-interface that fixes each
 * member's DispId, a creatable class that repeats those members as extern InternalCall stubs, and
 * an empty interface whose CoClass attribute lets `new` on the interface create the class. No
 * member has a managed body, so every call is carried by the runtime through IDispatch to the
 * registered server. Objects move between these members only as IDispatch references, for example
 * a position handed to InsertPointAfter or a list returned by GetPoiList.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creatable polygon object; constructing it asks COM to create the server class registered
    /// under this GUID, and construction throws at run time if no such class is registered. Its
    /// three members repeat IMapPolygon's DispIds 3 to 5 so a call binds to the same server member
    /// whether made through the class or the interface.
    /// </summary>
    [ComImport]
    [Guid("C852EBEA-4AF9-4A69-A794-5A0E5324D406")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapPolygonClass : IMapPolygon, MapPolygon
    {
        /// <summary>
        /// Mappos is marshaled as an IDispatch, so it must be a COM object such as a position
        /// handed out by this library; the index and the meaning of the short result are
        /// interpreted entirely by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [PreserveSig]
        public virtual extern short InsertPointAfter(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        /// <summary>
        /// Same arguments as InsertPointAfter; the server tells the two apart only by DispId, so
        /// swapping DispIds 3 and 4 would silently swap the behaviours even though the names stay
        /// put.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [PreserveSig]
        public virtual extern short InsertPointBefore(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        /// <summary>
        /// An out-of-range index is passed through unchanged, since nothing on the managed side
        /// checks it; the server decides how to report it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [PreserveSig]
        public virtual extern short DeletePoint(int index);
    }

    /// <summary>
    /// Carries the class GUID, and its CoClass attribute makes `new MapPolygon()` create
    /// MapPolygonClass and hand it back typed as this interface, so callers can code against the
    /// interface alone.
    /// </summary>
    [ComImport]
    [Guid("C852EBEA-4AF9-4A69-A794-5A0E5324D406")]
    [CoClass(typeof(MapPolygonClass))]
    public interface MapPolygon : IMapPolygon
    {
    }

    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch: members are reached by DispId through
    /// IDispatch::Invoke, so declaration order does not matter, but each DispId and parameter
    /// marshaling must match what the server expects.
    /// </summary>
    [ComImport]
    [Guid("67D7E2AB-5B90-4653-9C88-87BED374A817")]
    [TypeLibType((short)0x1010)]
    [InterfaceType((short)2)]
    public interface IMapPolygon
    {
        /// <summary>
        /// TypeLibFunc 0x41 combines the Restricted and Hidden function flags, and TypeLibType
        /// 0x1010 on the interface combines Hidden and Dispatchable; these record type-library
        /// metadata and do not change how the call is carried.
        /// </summary>
        [DispId(3)]
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short InsertPointAfter(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        /// <summary>
        /// The class and this interface describe the same server member, so their DispId and
        /// MarshalAs settings must be changed together.
        /// </summary>
        [DispId(4)]
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        short InsertPointBefore(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        /// <summary>
        /// Attribute order differs between members here and elsewhere in the file; only the
        /// attribute values matter, never their order.
        /// </summary>
        [TypeLibFunc((short)0x41)]
        [DispId(5)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short DeletePoint(int index);
    }

    /// <summary>
    /// Polyline counterpart of MapPolygonClass with the same three point-editing members under
    /// DispIds 3 to 5, reached through IMapPolyline instead of IMapPolygon.
    /// </summary>
    [ComImport]
    [Guid("E059FC0B-8FF3-4319-9CDD-667D738AE9C9")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapPolylineClass : IMapPolyline, MapPolyline
    {
        /// <summary>
        /// Mappos must be a COM object reachable through IDispatch; the index is passed by value,
        /// so the call cannot hand a changed index back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [PreserveSig]
        public virtual extern short InsertPointAfter(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [PreserveSig]
        public virtual extern short InsertPointBefore(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern short DeletePoint(int index);
    }

    /// <summary>
    /// `new MapPolyline()` creates MapPolylineClass through the CoClass attribute, which supplies
    /// the class GUID used for creation; the Guid on this interface identifies the interface
    /// itself.
    /// </summary>
    [CoClass(typeof(MapPolylineClass))]
    [ComImport]
    [Guid("FB6F8370-EFC7-4E30-80AD-0B429B1957CE")]
    public interface MapPolyline : IMapPolyline
    {
    }

    /// <summary>
    /// Has its own GUID apart from IMapPolygon, so casting a polygon object to this interface, or
    /// the reverse, succeeds only if the server answers QueryInterface for this GUID, despite the
    /// members looking identical.
    /// </summary>
    [ComImport]
    [Guid("57E57349-B26B-4CFD-AAAC-6825BA03FD3B")]
    [TypeLibType((short)0x1010)]
    [InterfaceType((short)2)]
    public interface IMapPolyline
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [DispId(3)]
        [PreserveSig]
        short InsertPointAfter(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        [DispId(4)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        short InsertPointBefore(int index, [MarshalAs(UnmanagedType.IDispatch)] object Mappos);
        /// <summary>
        /// A failure reported by the server through the dispatch call reaches managed code as an
        /// exception rather than through the short result.
        /// </summary>
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [PreserveSig]
        short DeletePoint(int index);
    }

    /// <summary>
    /// Server-held list of position objects; items go in and come out as IDispatch references, so a
    /// caller needs a cast or late binding to use an item it reads back.
    /// </summary>
    [ComImport]
    [Guid("667188F2-3D1E-4414-B40C-DACA38A658C7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapposListClass : IMapposList, MapposList
    {
        /// <summary>
        /// Returns the item as a bare object; cast it to the interface the server hands out, or use
        /// dynamic, before touching its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        public virtual extern object Item(int index);
        /// <summary>
        /// Returns nothing, so a rejected item can only surface as an exception from the dispatch
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(3)]
        public virtual extern void Add([MarshalAs(UnmanagedType.IDispatch)] object newVal);
        /// <summary>
        /// Unlike PoiList.Remove, this Remove returns a short from the server, so code that works
        /// with both lists must handle the differing return types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(4)]
        public virtual extern short Remove(int index);
        /// <summary>
        /// Takes the position first and the item second; here Insert is DispId 5 and Clear DispId
        /// 6, the reverse of PoiList, so DispIds must not be copied between the two list
        /// declarations.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        public virtual extern void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] object newVal);
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Shares the class GUID, so `new MapposList()` creates a MapposListClass instance and returns
    /// it typed as this interface.
    /// </summary>
    [ComImport]
    [Guid("667188F2-3D1E-4414-B40C-DACA38A658C7")]
    [CoClass(typeof(MapposListClass))]
    public interface MapposList : IMapposList
    {
    }

    /// <summary>
    /// DispIds in this interface start at 2, and the class members above must keep the same
    /// numbers.
    /// </summary>
    [TypeLibType((short)0x1010)]
    [ComImport]
    [Guid("ACBC3678-5B45-4AAC-AFEC-9BD9FC4F09EA")]
    [InterfaceType((short)2)]
    public interface IMapposList
    {
        [DispId(2)]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        object Item(int index);
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(3)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] object newVal);
        [TypeLibFunc((short)0x41)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        short Remove(int index);
        [DispId(5)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] object newVal);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        void Clear();
    }

    /// <summary>
    /// マッチング結果を格納するクラス
    /// </summary>
    [ComImport]
    [Guid("8E531D1A-491A-4218-B423-8ABE82635C16")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MatchingResultClass : IMatchingResult, MatchingResult
    {
        /// <summary>
        /// Returns the parent at index as an IDispatch reference; the interface of that object is
        /// decided by the server, so the caller casts it before use.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetParent(int index);
    }

    /// <summary>
    /// CoClass link that lets `new MatchingResult()` create MatchingResultClass.
    /// </summary>
    [ComImport]
    [Guid("8E531D1A-491A-4218-B423-8ABE82635C16")]
    [CoClass(typeof(MatchingResultClass))]
    public interface MatchingResult : IMatchingResult
    {
    }

    /// <summary>
    /// The only member sits at DispId 6, and the class repeats that number; DispIds need not start
    /// at 1 or be consecutive, since each member is matched by its number alone.
    /// </summary>
    [ComImport]
    [Guid("F936E97C-022F-428A-964B-C9908A50FBF7")]
    [TypeLibType((short)0x1010)]
    [InterfaceType((short)2)]
    public interface IMatchingResult
    {
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetParent(int index);
    }

    /// <summary>
    /// Geoメタ情報を扱うクラス
    /// </summary>
    [ComImport]
    [Guid("DC1DE302-7A51-4F2A-ABE8-96A3C56CBC2F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MetadataClass : IMetadata, Metadata
    {
        /// <summary>
        /// Both the key and the returned value cross as BSTRs; what comes back for a key the server
        /// does not know is decided by the server.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(2)]
        public virtual extern string Value([MarshalAs(UnmanagedType.BStr)] string key);
        /// <summary>
        /// Takes the key first and the new value second, both marshaled as BSTRs; a swapped
        /// argument order still compiles, since both are strings.
        /// </summary>
        [PreserveSig]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.BStr)] string newVal);
    }

    [CoClass(typeof(MetadataClass))]
    [ComImport]
    [Guid("DC1DE302-7A51-4F2A-ABE8-96A3C56CBC2F")]
    public interface Metadata : IMetadata
    {
    }

    /// <summary>
    /// Value and SetValue share the key string, so the same key text must be used when writing and
    /// later reading an entry.
    /// </summary>
    [ComImport]
    [TypeLibType((short)0x1010)]
    [Guid("A2F81617-1933-4CC2-B7DA-96355B7CE9DA")]
    [InterfaceType((short)2)]
    public interface IMetadata
    {
        [DispId(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Value([MarshalAs(UnmanagedType.BStr)] string key);
        [DispId(3)]
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.BStr)] string newVal);
    }

    /// <summary>
    /// Creatable collection object; ObjectManager.GetObjectCollection also returns collection
    /// objects, typed only as IDispatch.
    /// </summary>
    [ComImport]
    [Guid("033E965A-9F6E-46A3-9B20-15346261D0BD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObjectCollectionClass : IObjectCollection, ObjectCollection
    {
        /// <summary>
        /// The OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases mark these as screen pixel positions,
        /// not latitude or longitude; at run time they are plain 32-bit ints, and the answer comes
        /// back as a BSTR.
        /// </summary>
        [DispId(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS")] int Xpos, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Ypos);
        /// <summary>
        /// The bool travels as a VARIANT_BOOL in the dispatch call; how the server reads
        /// SuitableScale is decided on its side.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        public virtual extern void MoveTo(bool SuitableScale);
    }

    [ComImport]
    [CoClass(typeof(ObjectCollectionClass))]
    [Guid("033E965A-9F6E-46A3-9B20-15346261D0BD")]
    public interface ObjectCollection : IObjectCollection
    {
    }

    /// <summary>
    /// Uses DispIds 2 and 4 only; a member added here must take an unused number that the server
    /// also recognises.
    /// </summary>
    [TypeLibType((short)0x1010)]
    [Guid("9AF4D1C5-4541-483F-A435-4C6A2CD3ABE2")]
    [InterfaceType((short)2)]
    [ComImport]
    public interface IObjectCollection
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [PreserveSig]
        string HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS")] int Xpos, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Ypos);
        [PreserveSig]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        void MoveTo(bool SuitableScale);
    }

    /// <summary>
    /// Geoオブジェクトの管理クラス
    /// </summary>
    [ComImport]
    [Guid("79AFF0BA-0DF8-4604-BD0B-554415ECA987")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObjectManagerClass : IObjectManager, ObjectManager
    {
        /// <summary>
        /// Takes a collection id and returns a BSTR; managed code does not check for duplicate ids,
        /// so the server alone decides what happens when one is reused.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [PreserveSig]
        [DispId(1)]
        public virtual extern string MakeObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID);
        /// <summary>
        /// Returns a BSTR of the same type that the collectionID parameters of the save, release
        /// and get members accept.
        /// </summary>
        [PreserveSig]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadObjectCollection([MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// Takes the collection id first and the file name second; a swapped pair still compiles
        /// because both are strings, so argument order needs care.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        public virtual extern short SaveObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID, [MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// Only the server's short result tells the caller how the release went; no managed state
        /// is updated here.
        /// </summary>
        [PreserveSig]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short ReleaseObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID);
        /// <summary>
        /// The id list comes back as an untyped IDispatch object and must be cast or late-bound
        /// before use.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetObjectCollectionsIdList();
        /// <summary>
        /// A cast of the returned object to ObjectCollection asks the server through QueryInterface
        /// and throws InvalidCastException if the server refuses that interface.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        public virtual extern object GetObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(7)]
        public virtual extern object GetIconCollection();
        /// <summary>
        /// Unlike GetIconCollection, this member takes a file name and returns the icon collection
        /// the server builds from it.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object LoadIconCollection([MarshalAs(UnmanagedType.BStr)] string RegistedconFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(9)]
        public virtual extern object GetUserIconCollection();
        /// <summary>
        /// Extract sits at DispId 12 while this class uses nothing at 10 or 11; the gap is harmless
        /// because dispatch matches each member by its number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [PreserveSig]
        public virtual extern short Extract([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string extractDirectory);
    }

    [ComImport]
    [CoClass(typeof(ObjectManagerClass))]
    [Guid("79AFF0BA-0DF8-4604-BD0B-554415ECA987")]
    public interface ObjectManager : IObjectManager
    {
    }

    /// <summary>
    /// Dispatch interface behind ObjectManagerClass; every member here must keep the DispId used in
    /// the class above.
    /// </summary>
    [ComImport]
    [Guid("2BD7C716-5496-41C6-9F12-CA916126FCDC")]
    [TypeLibType((short)0x1010)]
    [InterfaceType((short)2)]
    public interface IObjectManager
    {
        [PreserveSig]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string MakeObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID);
        [DispId(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadObjectCollection([MarshalAs(UnmanagedType.BStr)] string fileName);
        [PreserveSig]
        [DispId(3)]
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short SaveObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID, [MarshalAs(UnmanagedType.BStr)] string fileName);
        [PreserveSig]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        short ReleaseObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID);
        [DispId(5)]
        [PreserveSig]
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObjectCollectionsIdList();
        [PreserveSig]
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObjectCollection([MarshalAs(UnmanagedType.BStr)] string collectionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetIconCollection();
        [PreserveSig]
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object LoadIconCollection([MarshalAs(UnmanagedType.BStr)] string RegistedconFileName);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [DispId(9)]
        object GetUserIconCollection();
        [TypeLibFunc((short)0x41)]
        [DispId(12)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short Extract([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string extractDirectory);
    }

    /// <summary>
    /// Server-held POI list; its Remove returns nothing, and Clear and Insert use DispIds 5 and 6,
    /// the reverse of MapposList.
    /// </summary>
    [ComImport]
    [Guid("777A3189-7CCB-4FFE-8979-5738F8277F01")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PoiListClass : IPoiList, PoiList
    {
        /// <summary>
        /// Returns the item as an untyped IDispatch object that the caller casts before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        [DispId(2)]
        public virtual extern object Item(int index);
        [DispId(3)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.IDispatch)] object newVal);
        /// <summary>
        /// Returns void, so the caller cannot see a result code; a failure can only show up as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(4)]
        public virtual extern void Remove(int index);
        [PreserveSig]
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// Takes the position first, then the item, marshaled as IDispatch like Add.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] object newVal);
    }

    [CoClass(typeof(PoiListClass))]
    [Guid("777A3189-7CCB-4FFE-8979-5738F8277F01")]
    [ComImport]
    public interface PoiList : IPoiList
    {
    }

    [ComImport]
    [InterfaceType((short)2)]
    [TypeLibType((short)0x1010)]
    [Guid("99150B8E-BD87-4824-B639-681B1B0A2C06")]
    public interface IPoiList
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [TypeLibFunc((short)0x41)]
        object Item(int index);
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] object newVal);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        void Remove(int index);
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [PreserveSig]
        void Clear();
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [DispId(6)]
        void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] object newVal);
    }

    /// <summary>
    /// Creatable single-result object whose only member returns a position object.
    /// </summary>
    [ComImport]
    [Guid("98F56BB3-2F6C-493F-9B4E-ABF2393E6A2A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ResultClass : IResult, Result
    {
        /// <summary>
        /// Returns the coordinates as an IDispatch object rather than as numbers, so the caller
        /// must cast or late-bind it to read them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        [DispId(5)]
        public virtual extern object GetLatLong();
    }

    [ComImport]
    [CoClass(typeof(ResultClass))]
    [Guid("98F56BB3-2F6C-493F-9B4E-ABF2393E6A2A")]
    public interface Result : IResult
    {
    }

    [TypeLibType((short)0x1010)]
    [ComImport]
    [Guid("7D4257B0-E43E-4B76-A97F-BF63FF4B713C")]
    [InterfaceType((short)2)]
    public interface IResult
    {
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        object GetLatLong();
    }

    /// <summary>
    /// Declared ahead of ResultCollectionClass; declaration order inside the file does not matter
    /// to typeof in the CoClass attribute.
    /// </summary>
    [ComImport]
    [Guid("D3526DCC-B704-4B30-B761-DA72D76A7164")]
    [CoClass(typeof(ResultCollectionClass))]
    public interface ResultCollection : IResultCollection
    {
    }

    [ComImport]
    [Guid("D3526DCC-B704-4B30-B761-DA72D76A7164")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ResultCollectionClass : IResultCollection, ResultCollection
    {
        /// <summary>
        /// Items come back as untyped IDispatch references; the caller casts each one before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [PreserveSig]
        public virtual extern object Item(int index);
        /// <summary>
        /// Returns the server's POI list for these results as an IDispatch object, which a caller
        /// can cast to PoiList if the server supports that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        [DispId(3)]
        public virtual extern object GetPoiList();
        /// <summary>
        /// The bool travels as a VARIANT_BOOL; the server alone decides which value means ascending
        /// and what the int result reports.
        /// </summary>
        [PreserveSig]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SortByKana(bool a_bOrder);
        [PreserveSig]
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SortByName(bool a_bOrder);
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int SortByCode(bool a_bOrder);
    }

    /// <summary>
    /// Dispatch interface with DispIds 2 to 6; the class above must repeat them exactly.
    /// </summary>
    [ComImport]
    [InterfaceType((short)2)]
    [TypeLibType((short)0x1010)]
    [Guid("0D003358-0263-4868-B53B-7C27BC8C1A7E")]
    public interface IResultCollection
    {
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Item(int index);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetPoiList();
        /// <summary>
        /// SortByKana, SortByName and SortByCode share one signature and differ only in DispId, so
        /// a wrong number would silently run a different sort.
        /// </summary>
        [TypeLibFunc((short)0x41)]
        [DispId(4)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SortByKana(bool a_bOrder);
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [DispId(5)]
        int SortByName(bool a_bOrder);
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc((short)0x41)]
        int SortByCode(bool a_bOrder);
    }

    /// <summary>
    /// Geoルート探索、到達範囲探索処理を行うクラス
    /// </summary>
    [ComImport]
    [Guid("868ABB68-E070-4883-A8E3-C0C07E898120")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RoutingManagerClass : IRoutingManager, RoutingManager
    {
        /// <summary>
        /// Returns the route engine as an IDispatch object; its interface is decided by the server
        /// and must be cast or late-bound by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(1)]
        public virtual extern object GRouteEngine();
        /// <summary>
        /// Returns the reachable-area object under DispId 2, handled the same way as the route
        /// engine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        [PreserveSig]
        public virtual extern object GReachableArea();
    }

    [CoClass(typeof(RoutingManagerClass))]
    [ComImport]
    [Guid("868ABB68-E070-4883-A8E3-C0C07E898120")]
    public interface RoutingManager : IRoutingManager
    {
    }

    [ComImport]
    [Guid("FB7A6996-29D6-42C2-A713-F96B3216F311")]
    [InterfaceType((short)2)]
    [TypeLibType((short)0x1010)]
    public interface IRoutingManager
    {
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GRouteEngine();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        object GReachableArea();
    }

    /// <summary>
    /// Search-result list that reads items with GetAt instead of Item, though both take an int
    /// index and return IDispatch.
    /// </summary>
    [ComImport]
    [Guid("25A8E693-982A-4778-9ED2-7E069F038662")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SearchResultCollectionClass : ISearchResultCollection, SearchResultCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        [PreserveSig]
        public virtual extern object GetAt(int index);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetPoiList();
    }

    /// <summary>
    /// Shares DispIds 2 and 3 with IResultCollection, but it is a separate interface, so a cast
    /// between the two depends on the server's QueryInterface.
    /// </summary>
    [ComImport]
    [Guid("19789E98-C2CE-4E00-826D-E1385D87D641")]
    [TypeLibType((short)0x1010)]
    [InterfaceType((short)2)]
    public interface ISearchResultCollection
    {
        [TypeLibFunc((short)0x41)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetAt(int index);
        [DispId(3)]
        [TypeLibFunc((short)0x41)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetPoiList();
    }

    [ComImport]
    [CoClass(typeof(SearchResultCollectionClass))]
    [Guid("25A8E693-982A-4778-9ED2-7E069F038662")]
    public interface SearchResultCollection : ISearchResultCollection
    {
    }

    /// <summary>
    /// Creatable manager with one decoding member that turns a position object into a result
    /// object.
    /// </summary>
    [ComImport]
    [Guid("F00885D9-830B-43D9-ABAF-E4864216C500")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SokodokoManagerClass : ISokodokoManager, SokodokoManager
    {
        /// <summary>
        /// Takes the level as a short first and the position as an IDispatch second; the result
        /// comes back as an untyped IDispatch object.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        public virtual extern object GetGeoDecode(short nLevel, [MarshalAs(UnmanagedType.IDispatch)] object pMappos);
    }

    [CoClass(typeof(SokodokoManagerClass))]
    [Guid("F00885D9-830B-43D9-ABAF-E4864216C500")]
    [ComImport]
    public interface SokodokoManager : ISokodokoManager
    {
    }

    [InterfaceType((short)2)]
    [TypeLibType((short)0x1010)]
    [ComImport]
    [Guid("50FD3605-D1D9-4AA7-AC0D-81E2BC5E41AC")]
    public interface ISokodokoManager
    {
        [DispId(2)]
        [TypeLibFunc((short)0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetGeoDecode(short nLevel, [MarshalAs(UnmanagedType.IDispatch)] object pMappos);
    }

    /// <summary>
    /// Dispatch interface of the map control itself; TypeLibType FDispatchable marks it as
    /// reachable only through IDispatch.
    /// </summary>
    [InterfaceType((short)2)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [Guid("B69DF7D4-F9D3-43E4-AA81-FF9F7539A0EC")]
    public interface _DGeoFramework
    {
        /// <summary>
        /// Returns an IDispatch object that the caller must cast or late-bind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [PreserveSig]
        object EnumInterfaceSets();
    }

    /// <summary>
    /// Event interface the server calls into: a sink implements these members and receives each
    /// event by DispId, so the DispIds, not the names, decide which handler runs.
    /// </summary>
    [InterfaceType((short)2)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("97678D1C-EFDD-4ED1-8F09-F2C87F96A48A")]
    public interface _DGeoFrameworkEvents
    {
        /// <summary>
        /// DispIds -605, -606 and -607 are the standard OLE stock ids for MouseDown, MouseMove and
        /// MouseUp, so hosts that know stock events recognise them; x and y are pixel positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-607)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// KeyCode is passed by reference, so a handler can write a new value that goes back to the
        /// server; KeyDown and KeyUp use the stock ids -602 and -604.
        /// </summary>
        [DispId(-602)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
        [DispId(1)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Paint();
        /// <summary>
        /// Latitude and Longitude arrive as ints rather than doubles; their scale is set by the
        /// server.
        /// </summary>
        [DispId(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MapMoved(int Latitude, int Longitude);
        [DispId(3)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDblClick(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// Carries KeyFlags and a signed Delta with the pixel position of the wheel event.
        /// </summary>
        [DispId(4)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseWheel(int KeyFlags, short Delta, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// LayerChanging carries a map position with both layer ids, while LayerChanged carries
        /// only the ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(5)]
        void LayerChanging([MarshalAs(UnmanagedType.BStr)] string OldLayerID, [MarshalAs(UnmanagedType.BStr)] string NewLayerID, int Latitude, int Longitude);
        [DispId(6)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LayerChanged([MarshalAs(UnmanagedType.BStr)] string OldLayerID, [MarshalAs(UnmanagedType.BStr)] string NewLayerID);
        [DispId(7)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LayerLoading([MarshalAs(UnmanagedType.BStr)] string LayerID, [MarshalAs(UnmanagedType.BStr)] string LayerTitle);
        [DispId(8)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LayerLoaded([MarshalAs(UnmanagedType.BStr)] string LayerID, [MarshalAs(UnmanagedType.BStr)] string LayerTitle);
        [DispId(9)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LayerLoadedAll();
        /// <summary>
        /// Old and new values arrive together, so a handler can compare them without storing the
        /// previous magnify.
        /// </summary>
        [DispId(10)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MagnifyChanged(double OldMagnify, double NewMagnify);
        [DispId(11)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MapMoving(int Latitude, int Longitude);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(12)]
        void AngleChanged(double OldAngle, double NewAngle);
        /// <summary>
        /// Takes no arguments, so a handler learns only that the search thread has finished.
        /// </summary>
        [DispId(13)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSearchThread();
    }

    /// <summary>
    /// Matches the AngleChanged event at DispId 12 with its two doubles; ComVisible(false) keeps
    /// this delegate type out of COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGeoFrameworkEvents_AngleChangedEventHandler(double OldAngle, double NewAngle);

    /// <summary>
    /// Matches the argument-less FinishSearchThread event at DispId 13, and is likewise hidden from
    /// COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGeoFrameworkEvents_FinishSearchThreadEventHandler();
}
