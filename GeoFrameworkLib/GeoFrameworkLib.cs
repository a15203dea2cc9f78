#pragma warning disable 1591

namespace GeoFrameworkLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// TypeLibType 4096 marks the interface as dispatchable, and InterfaceType 2 makes it
    /// IDispatch-only, so the runtime sends each call through IDispatch::Invoke using the member's
    /// DispId rather than a vtable slot. The Guid is the interface ID that a returned object must
    /// accept in QueryInterface; if it is edited, casting a returned object to this interface fails
    /// with InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("40C6A138-61FB-4B28-83D5-5DC42827FEE7")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IResultCollection
    {
        
        /// <summary>
        /// Returns the element at index as an IDispatch object. The component decides the valid
        /// index range and what an out-of-range index yields. Dispatch uses DispId 2, so that
        /// number, not the method name, must match the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object Item(int index);
        
        /// <summary>
        /// Returns another late-bound IDispatch object rather than a typed list. Callers cast it to
        /// the interface they expect, and a wrong guess shows up as an InvalidCastException from
        /// the runtime's QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object GetPoiList();
        
        /// <summary>
        /// The bool goes out as a VARIANT_BOOL, which is the default marshalling for bool in COM
        /// interop. What the flag selects and what the int result reports are defined by the
        /// component, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        int SortByKana(bool a_bOrder);
        
        /// <summary>
        /// Has the same shape as SortByKana. The component tells the two apart only by DispId 5
        /// versus 4, so swapping the attributes would swap the behaviour behind the names.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        int SortByName(bool a_bOrder);
        
        /// <summary>
        /// Same shape again under DispId 6. Because the three sort methods differ only in DispId, a
        /// misnumbered attribute still compiles and runs, but it silently calls a different sort.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        int SortByCode(bool a_bOrder);
    }
    
    /// <summary>
    /// Dispatch-only like IResultCollection, with its own interface ID. Both members take no
    /// arguments and return IDispatch objects, so callers use this interface only to obtain further
    /// COM objects.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("65D0EA35-2078-4DA0-9825-2928D5133082")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IRoutingManager
    {
        
        /// <summary>
        /// Goes out through Invoke with DispId 1. The component decides whether repeated calls
        /// return the same COM object, so callers should not assume that two results are the same
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object GRouteEngine();
        
        /// <summary>
        /// Returns an IDispatch object under DispId 2. As with GRouteEngine, the caller has to cast
        /// the result before any of its members can be called with early binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object GReachableArea();
    }
    
    /// <summary>
    /// Uses the same DispIds 2 and 3 as IResultCollection's first two members, but names the first
    /// one GetAt and has no sort methods. Its different Guid means an object satisfies this
    /// interface only if its QueryInterface accepts this ID, whatever members it happens to share.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("B7F05740-8370-49A3-90EC-DE4B6D256F17")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface ISearchResultCollection
    {
        
        /// <summary>
        /// Returns the element at index as an IDispatch object. Bounds and out-of-range behaviour
        /// are up to the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object GetAt(int index);
        
        /// <summary>
        /// Same DispId and return marshalling as IResultCollection.GetPoiList. The two are still
        /// reached through different interface IDs, so one cannot stand in for the other in a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object GetPoiList();
    }
    
    /// <summary>
    /// A dispatch-only interface with one member. As with the others, the runtime binds the call by
    /// DispId through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("23350BC1-6ABC-4BBE-A0B8-E68C8DB1E2EA")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface ISokodokoManager
    {
        
        /// <summary>
        /// nLevel crosses as a 16-bit integer, and pMappos goes over as an IDispatch pointer. If a
        /// managed object is passed as pMappos, the runtime exposes it through a COM-callable
        /// wrapper rather than passing it as is. The result is another late-bound object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        object GetGeoDecode(short nLevel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMappos);
    }
    
    /// <summary>
    /// ComImport with TypeLibType 2 (creatable) lets callers write new IdListClass(); the runtime
    /// then activates the COM class registered under this Guid and throws COMException if no such
    /// class is registered. ClassInterfaceType.None stops the runtime from generating a class
    /// interface, so the object is seen only through the two interfaces listed.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("639C56B6-9A75-4770-92D1-621F202CD960")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class IdListClass : IIdList, IdList
    {
        
        /// <summary>
        /// Every member of this class is extern with InternalCall, so the runtime forwards the call
        /// to the COM object. The string comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Item(int index);
        
        /// <summary>
        /// The short result is whatever status the component returns. This declaration gives it no
        /// meaning, so callers must read it against the component's own definitions rather than
        /// assume success.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short Remove(int index);
        
        /// <summary>
        /// Has no arguments and no result, so the caller gets nothing back to confirm what the
        /// component did.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void Clear();
        
        /// <summary>
        /// newVal is marshalled as a BSTR. In COM interop a null managed string goes over as a null
        /// BSTR, and the component decides how to treat that.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void Add([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Takes an index and a BSTR value. How an index at or past the end is handled is decided
        /// by the COM object, not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void Insert(int index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    }
    
    /// <summary>
    /// A creatable COM class like IdListClass, activated by this Guid when constructed with new.
    /// All calls are forwarded to the component.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A3624261-CBB7-404B-A4FF-0B00ACD23BB0")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class IconCollectionClass : IIconCollection, IconCollection
    {
        
        /// <summary>
        /// fileName goes out as a BSTR and the string result comes back the same way. How the path
        /// is resolved and what the returned string contains are left to the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LoadIcon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Returns a late-bound IDispatch object. Callers must cast it to the interface it actually
        /// implements before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object GetIconsIdList();
        
        /// <summary>
        /// iconID crosses as a BSTR, and the result is another IDispatch object to be cast by the
        /// caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object Icon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string iconID);
        
        /// <summary>
        /// Release and ReleaseIcon have identical signatures and differ only in DispId 4 versus 6,
        /// so each name reaches a separate entry in the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int Release([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string iconID);
        
        /// <summary>
        /// isLargeIcon is declared as short rather than bool, so it is sent as a plain 16-bit
        /// integer, not as a VARIANT_BOOL. The caller must pass the numeric value the component
        /// expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LoadIconEx([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, short isLargeIcon);
        
        /// <summary>
        /// Same parameter and int result as Release, under DispId 6. The DispId, not the name,
        /// picks which of the two component entries runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int ReleaseIcon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string iconID);
    }
    
    /// <summary>
    /// Another creatable COM class, activated through its Guid when constructed with new. It
    /// forwards its two members to the component.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A00C7A74-5A8D-4434-BB1D-EA0417240CBE")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class InterfaceSetClass : IInterfaceSet, InterfaceSet
    {
        
        /// <summary>
        /// environment is sent as a BSTR and loadMapPackage as a VARIANT_BOOL. The short return
        /// value is a status code whose meaning is set by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short ApplyEnvironment([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string environment, bool loadMapPackage);
        
        /// <summary>
        /// Takes no input and returns a late-bound IDispatch object, which the caller must cast
        /// before iterating or reading it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object EnumEnableEnvironments();
    }
    
    /// <summary>
    /// Creatable COM class activated through its Guid when constructed with new. Its members work
    /// on state held inside the COM object, so the order of calls on one instance can matter.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("74A1D6C6-11D4-4A85-A129-96E20453D8E7")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class LandmarkManagerClass : ILandmarkManager, LandmarkManager
    {
        
        /// <summary>
        /// pVal is passed as an IDispatch pointer and Level as a 16-bit value. Nothing is returned,
        /// so a caller cannot tell from this call alone whether the list was accepted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void SetGovCodeList([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal, short Level);
        
        /// <summary>
        /// Level is passed by reference, so the component can read the value the caller supplies
        /// and write a new one back. Read Level after the call instead of assuming it is unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object GetGovCodeList(ref short Level);
        
        /// <summary>
        /// Returns an IDispatch object under DispId 9, to be cast by the caller before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object GetGenreParent();
        
        /// <summary>
        /// Takes no arguments, so any input the search uses must come from state the COM object
        /// already holds on this instance. The result is a late-bound object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object Search();
        
        /// <summary>
        /// No arguments and no result. It acts only on the component's internal state for this
        /// instance.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void ClearFilter();
    }
    
    /// <summary>
    /// Creatable COM class with one forwarded member, activated by its Guid when constructed with
    /// new.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8B8E9E5A-D2DB-4B31-A147-1C54650F16B8")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class LayerClass : ILayer, Layer
    {
        
        /// <summary>
        /// pos is sent as an IDispatch pointer. The int result is produced by the component, and
        /// its encoding is not defined here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern int Include([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pos);
    }
    
    /// <summary>
    /// Creatable COM class with one forwarded member, activated by its Guid.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8FC85FDC-FC7C-4059-869F-7CCD986AB451")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class LayerCollectionClass : ILayerCollection, LayerCollection
    {
        
        /// <summary>
        /// Id is marshalled as a BSTR. The returned object is late-bound, and the component decides
        /// what comes back for an unknown Id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object Layer([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
    }
    
    /// <summary>
    /// Creatable COM class whose four members act on the COM object's own state and are forwarded
    /// by DispIds 7 to 10.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("847FA2C3-6FE8-439D-803B-538CC8DC8E34")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class MapObjectClass : IMapObject, MapObject
    {
        
        /// <summary>
        /// No arguments and no result. BringToTop and BringToBottom have the same shape and are
        /// told apart only by DispId 7 versus 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void BringToTop();
        
        /// <summary>
        /// Same shape as BringToTop, reached through DispId 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void BringToBottom();
        
        /// <summary>
        /// SuitableScale is sent as a VARIANT_BOOL. The method returns nothing, so any effect can
        /// only be seen through other calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void MoveTo(bool SuitableScale);
        
        /// <summary>
        /// Returns a BSTR converted to a managed string. Its content is defined by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern string GetParentID();
    }
    
    /// <summary>
    /// The largest creatable COM class here. Its members take positions and position lists as
    /// IDispatch objects and return numbers, status shorts, or further IDispatch objects. Its
    /// DispIds are not contiguous, and each must match the component's number for that member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("63C3104D-ABB3-4BE6-AA5B-F763F67E5562")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class MapManagerClass : IMapManager, MapManager
    {
        
        /// <summary>
        /// The name begins with lowercase while its counterpart UnloadMapPackage does not. Keep it
        /// as written, because managed callers bind to this exact name while the component is
        /// reached by DispId 15.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short loadMapPackage();
        
        /// <summary>
        /// Returns a short status from the component under DispId 16. Its values are not defined in
        /// this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short UnloadMapPackage();
        
        /// <summary>
        /// Mappos goes over as an IDispatch pointer. Since the method returns nothing, a caller
        /// cannot read success from the call itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void MoveTo([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Mappos);
        
        /// <summary>
        /// Same as MoveTo, plus a BSTR LayerID. The two are separate entries in the component,
        /// DispIds 17 and 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void MoveToWithLayerId([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Mappos, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerID);
        
        /// <summary>
        /// MapposList is a single IDispatch object carrying the positions, not a managed array. The
        /// component computes the double result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern double CalcDistance([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object MapposList);
        
        /// <summary>
        /// Takes the same single IDispatch list as CalcDistance and returns a double computed by
        /// the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern double CalcAngle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object MapposList);
        
        /// <summary>
        /// Converts between position objects entirely inside the component: latlongPos goes out as
        /// IDispatch and the converted position returns the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object LatLongToLog([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object latlongPos);
        
        /// <summary>
        /// Works like LatLongToLog with the roles swapped. Input and output are both IDispatch
        /// position objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object LogToLatLong([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object logPos);
        
        /// <summary>
        /// Same argument shape as CalcDistance and CalcAngle. The DispId (23) alone selects which
        /// calculation the component runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern double CalcArea([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object MapposList);
        
        /// <summary>
        /// The device-context handle is passed as a 32-bit integer, as the OLE_HANDLE alias
        /// declares. The width and height in pixels and the IDispatch centre position go over
        /// unchanged, and the short is the component's status.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short GetRectImage([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object centerPos, int widthPixel, int heightPixel);
        
        /// <summary>
        /// Same centre and pixel-size arguments as GetRectImage, but with no device context. The
        /// output destination is chosen by the component for this DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short GetRectImageToClipboard([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object centerPos, int widthPixel, int heightPixel);
        
        /// <summary>
        /// Adds a BSTR fileName to the GetRectImage arguments. The component handles the path and
        /// file format, and returns a short status.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short GetRectImageToFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object centerPos, int widthPixel, int heightPixel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// No arguments and no result. It only prompts the component to act on its current state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void Refresh();
        
        /// <summary>
        /// enable is sent as a VARIANT_BOOL, and the short result is the component's status.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short EnableDefaultUI(bool enable);
        
        /// <summary>
        /// specTypeID is marshalled as a BSTR. GetCurrentSpecType returns a string of the same
        /// kind, so a value read there can be passed back here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short ChangeMapSpecType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string specTypeID);
        
        /// <summary>
        /// SpecgroupID is a BSTR and visible is a VARIANT_BOOL. GetVisibleMapSpecgroup takes the
        /// same ID, which lets a caller read back the setting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short VisibleMapSpecgroup([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SpecgroupID, bool visible);
        
        /// <summary>
        /// Returns a short rather than a bool, so the caller compares against the numeric values
        /// the component uses instead of treating it as true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short GetVisibleMapSpecgroup([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SpecgroupID);
        
        /// <summary>
        /// Returns a BSTR converted to a managed string, under DispId 32.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern string GetCurrentSpecType();
        
        /// <summary>
        /// XMeter and YMeter are passed by reference and filled in by the component, so their
        /// values before the call are not the result. The short return is the component's status,
        /// to be checked before the meters are used.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short LatLongToMeter([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object logPos, ref double XMeter, ref double YMeter);
        
        /// <summary>
        /// Takes two plain doubles, the opposite direction of LatLongToMeter, and returns a new
        /// IDispatch position object rather than writing through ref parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern object MeterToLatLong(double XMeter, double YMeter);
        
        /// <summary>
        /// Same arguments as GetRectImageToFile plus lQuality, an int whose valid range is set by
        /// the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short GetRectImageToFileEx([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object centerPos, int widthPixel, int heightPixel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, int lQuality);
        
        /// <summary>
        /// pMapImaeg and centerPos go over as IDispatch pointers, the pixel sizes as ints, Magnify
        /// as a double and LayerID as a BSTR. The short result is the component's status.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short GetRectImageToPrint([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMapImaeg, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object centerPos, int widthPixel, int heightPixel, double Magnify, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerID);
        
        /// <summary>
        /// Returns a short rather than a bool, so the caller compares it with the component's
        /// numeric codes. pVal is an IDispatch object checked against the layer named by LayerID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short IsCustomArea([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerID);
        
        /// <summary>
        /// Both filePath and LayerID are BSTRs. The short result is a status from the component,
        /// and this declaration does not say whether repeated adds of the same file are allowed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short AddCustomArea([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerID);
        
        /// <summary>
        /// Same shape as IsCustomArea, with an IDispatch position and a BSTR layer ID, but a
        /// separate component entry under DispId 47.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short IsAeroArea([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMappos, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerID);
        
        /// <summary>
        /// The answer is returned as a short status, not a bool, so callers must read it using the
        /// component's numeric convention.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern short IsMapFileExist([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMappos);
        
        /// <summary>
        /// pMappos goes over as IDispatch, and lScale and lMode as 32-bit ints whose accepted
        /// values are defined by the component. Nothing is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        public virtual extern void MoveToWithScale([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMappos, int lScale, int lMode);
    }
}
#pragma warning restore 1591
