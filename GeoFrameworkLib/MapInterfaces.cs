/*
 * Declares managed views of a COM automation server's dispatch interfaces for a map manager, map
 * objects, polygons, polylines, position lists, metadata, object collections, POI lists and
 * results. Each interface carries ComImport, a fixed IID in its Guid and InterfaceIsIDispatch.
 * Every call is therefore late-bound through IDispatch::Invoke with the member's DispId, not
 * through vtable slot order. Object parameters and results cross as IDispatch pointers typed only
 * as object, so the runtime does not check their interface. Strings cross as BSTRs, and many
 * members return a short whose meaning is set by the server.
 */
namespace GeoFrameworkLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// IMapManager 的包装類別
	/// </summary>
	[ComImport, Guid("8E5854CF-0C39-4FF4-8EEF-4266DD91BAB9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMapManager
	{
		/// <summary>
		/// The result is a raw IDispatch typed as object. Callers cast it to one of these
		/// interfaces, or call it late-bound, before using it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(21)]
		object LatLongToLog([MarshalAs(UnmanagedType.IDispatch), In] object latlongPos);

		/// <summary>
		/// Calls are resolved by DispId 15, not by name, so the lowercase managed name does not
		/// have to match the server's name.
		/// </summary>
		[DispId(15)]
		short loadMapPackage();

		/// <summary>
		/// Under COM interop the bool is marshaled by default as a VARIANT_BOOL, so true becomes -1
		/// and false becomes 0.
		/// </summary>
		[DispId(28)]
		short EnableDefaultUI(bool enable);

		/// <summary>
		/// MoveTo, MoveToWithLayerId and MoveToWithScale share a name stem but use separate DispIds
		/// 17, 18 and 49. Each one is its own dispatch entry, not an overload.
		/// </summary>
		[DispId(17)]
		void MoveTo([MarshalAs(UnmanagedType.IDispatch), In] object Mappos);
		[DispId(18)]
		void MoveToWithLayerId([MarshalAs(UnmanagedType.IDispatch), In] object Mappos, [In, MarshalAs(UnmanagedType.BStr)] string LayerID);
		/// <summary>
		/// lScale and lMode are passed by value as 32-bit integers. This interface places no range
		/// check on either of them.
		/// </summary>
		[DispId(49)]
		void MoveToWithScale([MarshalAs(UnmanagedType.IDispatch), In] object pMappos, [In] int lScale, [In] int lMode);

		[DispId(27)]
		void Refresh();
		/// <summary>
		/// Two doubles go in by value, and a new IDispatch object comes back typed as object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(36)]
		object MeterToLatLong(double XMeter, double YMeter);
		[DispId(16)]
		short UnloadMapPackage();

		/// <summary>
		/// The id string is marshaled to a BSTR for the call. A null .NET string is sent as a null
		/// BSTR.
		/// </summary>
		[DispId(29)]
		short ChangeMapSpecType([In, MarshalAs(UnmanagedType.BStr)] string specTypeID);

		[DispId(47)]
		short IsAeroArea([MarshalAs(UnmanagedType.IDispatch), In] object pMappos, [In, MarshalAs(UnmanagedType.BStr)] string LayerID);
		[DispId(20)]
		double CalcAngle([MarshalAs(UnmanagedType.IDispatch), In] object MapposList);

		/// <summary>
		/// The device context is passed as a 32-bit int through the stdole OLE_HANDLE alias, and
		/// not as an IntPtr.
		/// </summary>
		[DispId(24)]
		short GetRectImage([ComAliasName("stdole.OLE_HANDLE"), In] int hDC, [MarshalAs(UnmanagedType.IDispatch), In] object centerPos, [In] int widthPixel, [In] int heightPixel);

		[DispId(23)]
		double CalcArea([MarshalAs(UnmanagedType.IDispatch), In] object MapposList);

		/// <summary>
		/// This takes the same center and pixel size as GetRectImage, but it has no device context
		/// argument.
		/// </summary>
		[DispId(25)]
		short GetRectImageToClipboard([MarshalAs(UnmanagedType.IDispatch), In] object centerPos, [In] int widthPixel, [In] int heightPixel);
		[DispId(26)]
		short GetRectImageToFile([MarshalAs(UnmanagedType.IDispatch), In] object centerPos, [In] int widthPixel, [In] int heightPixel, [In, MarshalAs(UnmanagedType.BStr)] string fileName);

		/// <summary>
		/// This matches GetRectImageToFile at DispId 26 except for one more int, lQuality, at
		/// DispId 39.
		/// </summary>
		[DispId(39)]
		short GetRectImageToFileEx([MarshalAs(UnmanagedType.IDispatch), In] object centerPos, [In] int widthPixel, [In] int heightPixel, [In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] int lQuality);
		[DispId(31)]
		short GetVisibleMapSpecgroup([In, MarshalAs(UnmanagedType.BStr)] string SpecgroupID);
		[DispId(19)]
		double CalcDistance([MarshalAs(UnmanagedType.IDispatch), In] object MapposList);
		/// <summary>
		/// The BSTR result is turned into a .NET string. The interop layer frees the native BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(32)]
		string GetCurrentSpecType();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(22)]
		object LogToLatLong([MarshalAs(UnmanagedType.IDispatch), In] object logPos);
		[DispId(41)]
		short IsCustomArea([MarshalAs(UnmanagedType.IDispatch), In] object pVal, [MarshalAs(UnmanagedType.BStr), In] string LayerID);

		[DispId(30)]
		short VisibleMapSpecgroup([In, MarshalAs(UnmanagedType.BStr)] string SpecgroupID, [In] bool visible);
		[DispId(48)]
		short IsMapFileExist([MarshalAs(UnmanagedType.IDispatch), In] object pMappos);

		/// <summary>
		/// Magnify travels as a double, and the two pixel sizes travel as 32-bit ints.
		/// </summary>
		[DispId(40)]
		short GetRectImageToPrint([MarshalAs(UnmanagedType.IDispatch), In] object pMapImaeg, [MarshalAs(UnmanagedType.IDispatch), In] object centerPos, [In] int widthPixel, [In] int heightPixel, [In] double Magnify, [In, MarshalAs(UnmanagedType.BStr)] string LayerID);
		/// <summary>
		/// XMeter and YMeter are [In, Out] by ref, so their current values are sent in and any
		/// values the server writes are copied back into the caller's variables. The short is
		/// returned separately.
		/// </summary>
		[DispId(35)]
		short LatLongToMeter([MarshalAs(UnmanagedType.IDispatch), In] object logPos, [In, Out] ref double XMeter, [In, Out] ref double YMeter);
		/// <summary>
		/// Both strings are passed as BSTRs, and only the short result is returned.
		/// </summary>
		[DispId(44)]
		short AddCustomArea([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In, MarshalAs(UnmanagedType.BStr)] string LayerID);
	}

	/// <summary>
	/// IMapObject 的包裝類別
	/// </summary>
	[ComImport, Guid("0103E423-7C7C-4A44-B095-9F5075A9B479"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMapObject
	{
		[DispId(7)]
		void BringToTop();
		[DispId(8)]
		void BringToBottom();
		/// <summary>
		/// SuitableScale is marshaled as a VARIANT_BOOL.
		/// </summary>
		[DispId(9)]
		void MoveTo(bool SuitableScale);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(10)]
		string GetParentID();
	}

	/// <summary>
	/// IMapPolygon 的包裝類別
	/// </summary>
	[ComImport, Guid("108DFD5F-40ED-495A-97AE-C3E80C8E2D89"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMapPolygon
	{
		/// <summary>
		/// The index is a 32-bit int. This interface does not define its base or valid range.
		/// </summary>
		[DispId(3)]
		short InsertPointAfter([In] int index, [MarshalAs(UnmanagedType.IDispatch), In] object Mappos);

		[DispId(5)]
		short DeletePoint([In] int index);

		[DispId(4)]
		short InsertPointBefore([In] int index, [MarshalAs(UnmanagedType.IDispatch), In] object Mappos);
	}

	/// <summary>
	/// IMapPolyline 的包裝類別
	/// </summary>
	[ComImport, Guid("49818B3C-7F96-4501-929E-B9AA81A6825D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMapPolyline
	{
		/// <summary>
		/// IMapPolyline uses the same DispIds 3, 4 and 5 as IMapPolygon but declares them in a
		/// different order. Declaration order has no effect under IDispatch.
		/// </summary>
		[DispId(3)]
		short InsertPointAfter([In] int index, [In, MarshalAs(UnmanagedType.IDispatch)] object Mappos);
		[DispId(4)]
		short InsertPointBefore([In] int index, [MarshalAs(UnmanagedType.IDispatch), In] object Mappos);
		[DispId(5)]
		short DeletePoint([In] int index);
	}

	/// <summary>
	/// IMapposList 的包裝類別
	/// </summary>
	[ComImport, Guid("50D33FB0-D9BC-493D-A641-411A3B1E1DAE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMapposList
	{
		/// <summary>
		/// Item is called as a method with an index argument. It is not declared as an indexer or
		/// as a property.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(2)]
		object Item([In] int index);

		[DispId(3)]
		void Add([In, MarshalAs(UnmanagedType.IDispatch)] object newVal);
		/// <summary>
		/// Remove returns a short here, while IPoiList.Remove at DispId 4 returns nothing.
		/// </summary>
		[DispId(4)]
		short Remove([In] int index);
		[DispId(5)]
		void Insert([In] int index, [MarshalAs(UnmanagedType.IDispatch), In] object newVal);
		[DispId(6)]
		void Clear();
	}

	/// <summary>
	/// IMatchingResult 的包裝類別
	/// </summary>
	[ComImport, Guid("18AE61B4-F9BE-4D40-9312-D8EEFE271CE3"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMatchingResult
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		object GetParent([In] int index);
	}

	/// <summary>
	/// IMetadata 的包裝類別
	/// </summary>
	[ComImport, Guid("3AB43A03-DCED-4CF9-B72E-4CD900283A65"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMetadata
	{
		/// <summary>
		/// Value and SetValue take the key as a BSTR. Value returns the stored string as a .NET
		/// string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2)]
		string Value([In, MarshalAs(UnmanagedType.BStr)] string key);
		[DispId(3)]
		void SetValue([In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
	}

	/// <summary>
	/// IObjectCollection 的包裝類別
	/// </summary>
	[ComImport, Guid("811FBCF9-336F-4842-97BF-5800C5FAD309"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IObjectCollection
	{
		/// <summary>
		/// The pixel coordinates are passed as ints through the stdole OLE_XPOS_PIXELS and
		/// OLE_YPOS_PIXELS aliases, and a BSTR comes back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2)]
		string HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int Xpos, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int Ypos);
		[DispId(4)]
		void MoveTo(bool SuitableScale);
	}

	/// <summary>
	/// IObjectManager 的包裝類別
	/// </summary>
	[ComImport, Guid("9469987E-B23A-4334-BEBB-13CD53B36FBF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IObjectManager
	{
		/// <summary>
		/// This returns a string from a string id. Later members at DispIds 3, 4 and 6 take a
		/// collectionID string as input.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1)]
		string MakeObjectCollection([In, MarshalAs(UnmanagedType.BStr)] string collectionID);
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2)]
		string LoadObjectCollection([In, MarshalAs(UnmanagedType.BStr)] string fileName);
		[DispId(3)]
		short SaveObjectCollection([In, MarshalAs(UnmanagedType.BStr)] string collectionID, [In, MarshalAs(UnmanagedType.BStr)] string fileName);
		[DispId(4)]
		short ReleaseObjectCollection([In, MarshalAs(UnmanagedType.BStr)] string collectionID);
		/// <summary>
		/// The id list comes back as an untyped IDispatch object, not as a .NET collection.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(5)]
		object GetObjectCollectionsIdList();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		object GetObjectCollection([In, MarshalAs(UnmanagedType.BStr)] string collectionID);
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(7)]
		object GetIconCollection();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(8)]
		object LoadIconCollection([In, MarshalAs(UnmanagedType.BStr)] string RegistedconFileName);
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(9)]
		object GetUserIconCollection();
		/// <summary>
		/// Both paths are passed as BSTRs, and only a short result is returned.
		/// </summary>
		[DispId(12)]
		short Extract([MarshalAs(UnmanagedType.BStr), In] string fileName, [MarshalAs(UnmanagedType.BStr), In] string extractDirectory);
	}

	/// <summary>
	/// IPoiList 的包裝類別
	/// </summary>
	[ComImport, Guid("4E08CD42-F03A-4A8D-BC93-1DE4E2FE752A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPoiList
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(2)]
		object Item([In] int index);
		[DispId(3)]
		void Add([In, MarshalAs(UnmanagedType.IDispatch)] object newVal);
		/// <summary>
		/// In this list Remove and Insert sit at DispIds 4 and 6. In IMapposList they sit at
		/// DispIds 4 and 5.
		/// </summary>
		[DispId(4)]
		void Remove([In] int index);
		[DispId(5)]
		void Clear();
		[DispId(6)]
		void Insert([In] int index, [MarshalAs(UnmanagedType.IDispatch), In] object newVal);
	}

	/// <summary>
	/// IResult 的包裝類別
	/// </summary>
	[ComImport, Guid("0E4057C8-3450-4CC6-9294-07CB06FC8969"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IResult
	{
		/// <summary>
		/// This takes no arguments and returns an IDispatch object typed as object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(5)]
		object GetLatLong();
	}
}
