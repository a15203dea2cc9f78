/*
 * Wraps a COM map control for Windows Forms: AxGeoFramework exposes a few read-only properties and
 * one method of the underlying ActiveX object, and republishes its COM events as ordinary .NET
 * events. AxHost calls AttachInterfaces, which casts the ActiveX object and stores it in ocx.
 * CreateSink then builds an AxGeoFrameworkEventMulticaster and connects it to the object's event
 * connection point through a ConnectionPointCookie. Each COM callback on the multicaster packs its
 * arguments into one of the small argument classes and calls the matching internal Raise method on
 * the host. That method invokes whatever delegates were registered through the event accessors.
 * The delegate fields are the only state shared between subscribing and raising, and every
 * property and EnumInterfaceSets throws InvalidActiveXStateException while ocx is still null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxGeoFrameworkLib
{
	/// <summary>
	/// _DGeoFrameworkEvents_MouseDownEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MouseDownEvent 
	{
		public short button;
		public short shift;
		 public int x;
		 public int y;

		/// <summary>
		/// Copies the four MouseDownEvent arguments from the COM callback into public fields,
		/// unchanged and without validation. The multicaster builds one new instance per callback
		/// and hands that same object to every subscribed handler in turn, so a handler that edits
		/// a field changes what later handlers see for that event.
		/// </summary>
		public _DGeoFrameworkEvents_MouseDownEvent( short button , short shift , int x , int y ) 
		{
            
			this.button = button;
            
			this.shift = shift;
            
			this.x = x;
            
			this.y = y;
            
		}
		
	}

	/// <summary>
	/// Handler signature for the host's MouseDownEvent. The sender is the AxGeoFramework control
	/// itself, because the multicaster passes its parent rather than the COM object.
	/// </summary>
	public delegate void _DGeoFrameworkEvents_MouseDownEventHandler(object sender, _DGeoFrameworkEvents_MouseDownEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MouseUpEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MouseUpEvent 
	{
		public short button;
		public short shift;
		 public int x;
		 public int y;

		/// <summary>
		/// Has the same fields as the mouse-down arguments but is a separate type. Handlers for the
		/// two events therefore use different delegate types and cannot be swapped for one another.
		/// </summary>
		public _DGeoFrameworkEvents_MouseUpEvent( short button , short shift , int x , int y ) 
		{
            
			this.button = button;
            
			this.shift = shift;
            
			this.x = x;
            
			this.y = y;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MouseUpEventHandler(object sender, _DGeoFrameworkEvents_MouseUpEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MouseMoveEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MouseMoveEvent 
	{
		public short button;
		public short shift;
		 public int x;
		 public int y;

		/// <summary>
		/// Each MouseMoveEvent callback allocates one of these before the host checks for
		/// subscribers, so the allocation happens even when no handler is registered.
		/// </summary>
		public _DGeoFrameworkEvents_MouseMoveEvent( short button , short shift , int x , int y ) 
		{
            
			this.button = button;
            
			this.shift = shift;
            
			this.x = x;
            
			this.y = y;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MouseMoveEventHandler(object sender, _DGeoFrameworkEvents_MouseMoveEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_KeyDownEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_KeyDownEvent 
	{
		public short  keyCode;
		public short  shift;

		/// <summary>
		/// Holds only the key code and shift value as given by the COM event; unlike the mouse
		/// argument classes, it carries no position.
		/// </summary>
		public _DGeoFrameworkEvents_KeyDownEvent( short  keyCode, short  shift) 
		{
		     
			this.keyCode = keyCode;
		    
			this.shift = shift;
            		}
		
	}

	public delegate void _DGeoFrameworkEvents_KeyDownEventHandler(object sender, _DGeoFrameworkEvents_KeyDownEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_KeyUpEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_KeyUpEvent 
	{
		public short  keyCode;
		public short  shift;

		/// <summary>
		/// Mirrors the key-down arguments field for field; the values are stored without any
		/// mapping to Windows Forms key types.
		/// </summary>
		public _DGeoFrameworkEvents_KeyUpEvent( short  keyCode, short  shift) 
		{
		     
			this.keyCode = keyCode;
		    
			this.shift = shift;
            		}
		
	}

	public delegate void _DGeoFrameworkEvents_KeyUpEventHandler(object sender, _DGeoFrameworkEvents_KeyUpEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MapMovedEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MapMovedEvent 
	{
		public int latitude;
		public int longitude;

		/// <summary>
		/// Latitude and longitude arrive as integers from the COM event and are stored as given; no
		/// scaling or range check is applied here.
		/// </summary>
		public _DGeoFrameworkEvents_MapMovedEvent( int latitude , int longitude ) 
		{
            
			this.latitude = latitude;
            
			this.longitude = longitude;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MapMovedEventHandler(object sender, _DGeoFrameworkEvents_MapMovedEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MouseDblClickEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MouseDblClickEvent 
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		/// <summary>
		/// Same four values as the other mouse arguments, delivered by the COM MouseDblClick
		/// callback rather than by the Windows Forms double-click event.
		/// </summary>
		public _DGeoFrameworkEvents_MouseDblClickEvent( short button , short shift , int x , int y ) 
		{
            
			this.button = button;
            
			this.shift = shift;
            
			this.x = x;
            
			this.y = y;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MouseDblClickEventHandler(object sender, _DGeoFrameworkEvents_MouseDblClickEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MouseWheelEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MouseWheelEvent 
	{
		public int keyFlags;
		 public short delta;
		 public int x;
		 public int y;

		/// <summary>
		/// The parameter order differs from the other mouse arguments: keyFlags is an int and delta
		/// a short, where the others start with a short button and shift. The multicaster passes
		/// them in exactly this order.
		/// </summary>
		public _DGeoFrameworkEvents_MouseWheelEvent( int keyFlags , short delta , int x , int y ) 
		{
            
			this.keyFlags = keyFlags;
            
			this.delta = delta;
            
			this.x = x;
            
			this.y = y;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MouseWheelEventHandler(object sender, _DGeoFrameworkEvents_MouseWheelEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_LayerChangingEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_LayerChangingEvent 
	{
		public string oldLayerID;
		public string newLayerID;
		public int latitude;
		 public int longitude;

		/// <summary>
		/// Carries both layer IDs plus a position, whereas the LayerChanged arguments carry only
		/// the two IDs. Neither string is checked, so each holds whatever the COM event supplied,
		/// null included.
		/// </summary>
		public _DGeoFrameworkEvents_LayerChangingEvent( string oldLayerID , string newLayerID , int latitude , int longitude ) 
		{
            
			this.oldLayerID = oldLayerID;
            
			this.newLayerID = newLayerID;
            
			this.latitude = latitude;
            
			this.longitude = longitude;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_LayerChangingEventHandler(object sender, _DGeoFrameworkEvents_LayerChangingEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_LayerChangedEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_LayerChangedEvent 
	{
		public string oldLayerID;
		public string newLayerID;

		/// <summary>
		/// Only the two layer IDs; no position is passed for the completed change.
		/// </summary>
		public _DGeoFrameworkEvents_LayerChangedEvent( string oldLayerID , string newLayerID ) 
		{
            
			this.oldLayerID = oldLayerID;
            
			this.newLayerID = newLayerID;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_LayerChangedEventHandler(object sender, _DGeoFrameworkEvents_LayerChangedEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_LayerLoadingEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_LayerLoadingEvent 
	{
		public string layerID;
		public string layerTitle;

		/// <summary>
		/// Stores the ID and title exactly as the COM LayerLoading callback gives them; the loaded
		/// counterpart below has the same two fields.
		/// </summary>
		public _DGeoFrameworkEvents_LayerLoadingEvent( string layerID , string layerTitle ) 
		{
            
			this.layerID = layerID;
            
			this.layerTitle = layerTitle;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_LayerLoadingEventHandler(object sender, _DGeoFrameworkEvents_LayerLoadingEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_LayerLoadedEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_LayerLoadedEvent 
	{
		public string layerID;
		public string layerTitle;

		public _DGeoFrameworkEvents_LayerLoadedEvent( string layerID , string layerTitle ) 
		{
            
			this.layerID = layerID;
            
			this.layerTitle = layerTitle;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_LayerLoadedEventHandler(object sender, _DGeoFrameworkEvents_LayerLoadedEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MagnifyChangedEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MagnifyChangedEvent 
	{
		public double oldMagnify;
		public double newMagnify;

		/// <summary>
		/// Stores the old and new magnify values as doubles. They are not compared, so an event
		/// whose two values are equal is still passed on.
		/// </summary>
		public _DGeoFrameworkEvents_MagnifyChangedEvent( double oldMagnify , double newMagnify ) 
		{
            
			this.oldMagnify = oldMagnify;
            
			this.newMagnify = newMagnify;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MagnifyChangedEventHandler(object sender, _DGeoFrameworkEvents_MagnifyChangedEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_MapMovingEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_MapMovingEvent 
	{
		public int latitude;
		public int longitude;

		/// <summary>
		/// Same layout as the MapMoved arguments; the two are raised by different COM callbacks.
		/// </summary>
		public _DGeoFrameworkEvents_MapMovingEvent( int latitude , int longitude ) 
		{
            
			this.latitude = latitude;
            
			this.longitude = longitude;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_MapMovingEventHandler(object sender, _DGeoFrameworkEvents_MapMovingEvent e);

	/// <summary>
	/// _DGeoFrameworkEvents_AngleChangedEventHandler イベント発生時の引数です。
	/// </summary>
	public class _DGeoFrameworkEvents_AngleChangedEvent 
	{
		public double oldAngle;
		public double newAngle;

		/// <summary>
		/// Old and new angle as doubles, stored without normalising the values into any range.
		/// </summary>
		public _DGeoFrameworkEvents_AngleChangedEvent( double oldAngle , double newAngle ) 
		{
            
			this.oldAngle = oldAngle;
            
			this.newAngle = newAngle;
            
		}
		
	}

	public delegate void _DGeoFrameworkEvents_AngleChangedEventHandler(object sender, _DGeoFrameworkEvents_AngleChangedEvent e);




	/// <summary>
	/// A Class for handling the GeoFramework's events.
	/// </summary>
	[ ClassInterface(ClassInterfaceType.None) ]
	 public class AxGeoFrameworkEventMulticaster : GeoFrameworkLib._DGeoFrameworkEvents {
		
		/// <summary>
		/// Set once in the constructor and used by every callback without a null check. CreateSink
		/// supplies it by passing the host itself.
		/// </summary>
		AxGeoFramework parent;

		/// <summary>
		/// Binds this sink to one host control; every COM event received here is forwarded to that
		/// host only.
		/// </summary>
		public AxGeoFrameworkEventMulticaster(AxGeoFramework parent) 
		{
			this.parent = parent;
		}
		
		
		/// <summary>
		/// For example, a COM call MouseDownEvent(1, 0, 120, 45) builds arguments with button 1,
		/// shift 0, x 120 and y 45. It then calls RaiseOnMouseDownEvent with the host as sender,
		/// and each subscriber receives that object.
		/// </summary>
		public virtual void MouseDownEvent(short button, short shift, int x, int y)
		{
			parent.RaiseOnMouseDownEvent(parent, new _DGeoFrameworkEvents_MouseDownEvent( button, shift, x, y ));
		}
		        
		public virtual void MouseUpEvent(short button, short shift, int x, int y)
		{
			parent.RaiseOnMouseUpEvent(parent, new _DGeoFrameworkEvents_MouseUpEvent( button, shift, x, y ));
		}
		        
		public virtual void MouseMoveEvent(short button, short shift, int x, int y)
		{
			parent.RaiseOnMouseMoveEvent(parent, new _DGeoFrameworkEvents_MouseMoveEvent( button, shift, x, y ));
		}
		        
		public virtual void KeyDownEvent(short keyCode, short shift)
		{
			parent.RaiseOnKeyDownEvent(parent, new _DGeoFrameworkEvents_KeyDownEvent( keyCode, shift ));
		}
		        
		public virtual void KeyUpEvent(short keyCode, short shift)
		{
			parent.RaiseOnKeyUpEvent(parent, new _DGeoFrameworkEvents_KeyUpEvent( keyCode, shift ));
		}
		        
		/// <summary>
		/// The COM paint callback has no arguments, so the shared EventArgs.Empty instance is
		/// passed instead of a new object.
		/// </summary>
		public virtual void PaintEvent()
		{
			parent.RaiseOnPaintEvent(parent, EventArgs.Empty);
		}
		        
		public virtual void MapMoved(int latitude, int longitude)
		{
			parent.RaiseOnMapMoved(parent, new _DGeoFrameworkEvents_MapMovedEvent( latitude, longitude ));
		}
		        
		public virtual void MouseDblClick(short button, short shift, int x, int y)
		{
			parent.RaiseOnMouseDblClick(parent, new _DGeoFrameworkEvents_MouseDblClickEvent( button, shift, x, y ));
		}
		        
		public virtual void MouseWheelEvent(int keyFlags, short delta, int x, int y)
		{
			parent.RaiseOnMouseWheelEvent(parent, new _DGeoFrameworkEvents_MouseWheelEvent( keyFlags, delta, x, y ));
		}
		        
		/// <summary>
		/// Forwards both IDs and the position in the order the COM event gives them, old ID first.
		/// </summary>
		public virtual void LayerChanging(string oldLayerID, string newLayerID, int latitude, int longitude)
		{
			parent.RaiseOnLayerChanging(parent, new _DGeoFrameworkEvents_LayerChangingEvent( oldLayerID, newLayerID, latitude, longitude ));
		}
		        
		public virtual void LayerChanged(string oldLayerID, string newLayerID)
		{
			parent.RaiseOnLayerChanged(parent, new _DGeoFrameworkEvents_LayerChangedEvent( oldLayerID, newLayerID ));
		}
		        
		public virtual void LayerLoading(string layerID, string layerTitle)
		{
			parent.RaiseOnLayerLoading(parent, new _DGeoFrameworkEvents_LayerLoadingEvent( layerID, layerTitle ));
		}
		        
		public virtual void LayerLoaded(string layerID, string layerTitle)
		{
			parent.RaiseOnLayerLoaded(parent, new _DGeoFrameworkEvents_LayerLoadedEvent( layerID, layerTitle ));
		}
		        
		/// <summary>
		/// Argument-free like PaintEvent, so EventArgs.Empty is passed again.
		/// </summary>
		public virtual void LayerLoadedAll()
		{
			parent.RaiseOnLayerLoadedAll(parent, EventArgs.Empty);
		}
		        
		public virtual void MagnifyChanged(double oldMagnify, double newMagnify)
		{
			parent.RaiseOnMagnifyChanged(parent, new _DGeoFrameworkEvents_MagnifyChangedEvent( oldMagnify, newMagnify ));
		}
		        
		public virtual void MapMoving(int latitude, int longitude)
		{
			parent.RaiseOnMapMoving(parent, new _DGeoFrameworkEvents_MapMovingEvent( latitude, longitude ));
		}
		        
		public virtual void AngleChanged(double oldAngle, double newAngle)
		{
			parent.RaiseOnAngleChanged(parent, new _DGeoFrameworkEvents_AngleChangedEvent( oldAngle, newAngle ));
		}
		        
		/// <summary>
		/// Nothing in this method switches threads; handlers run on whichever thread delivers the
		/// COM callback.
		/// </summary>
		public virtual void FinishSearchThread()
		{
			parent.RaiseOnFinishSearchThread(parent, EventArgs.Empty);
		}
		

	}


	/// <summary>
	/// GeoFramework の Windows フォーム コントロールのプロパティを実装するクラス。
	/// </summary>
	[
		DesignTimeVisible(true),
		DefaultEvent("PaintEvent"),
		AxHost.Clsid("{ef3f2113-c041-434b-8f67-ea7cc4c19df2}")
	]
	public class AxGeoFramework : AxHost 
	{
		
		/// <summary>
		/// Typed view of the ActiveX object. It stays null until AttachInterfaces succeeds, and
		/// every property and EnumInterfaceSets checks it first.
		/// </summary>
		private GeoFrameworkLib._DGeoFramework ocx = null;
		/// <summary>
		/// The sink object handed to the COM connection point; holding it in a field keeps it
		/// referenced for as long as the control is.
		/// </summary>
		private AxGeoFrameworkEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Represents the live connection to the COM event source. DetachSink disconnects through
		/// it, and it stays null if CreateSink failed.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie = null;
		/// <summary>
		/// One backing delegate per event, eighteen in all, matching the eighteen multicaster
		/// callbacks. Null means there are no subscribers, and only the add and remove accessors
		/// below change these fields.
		/// </summary>
		private _DGeoFrameworkEvents_MouseDownEventHandler MouseDownEvent_event = null;
		private _DGeoFrameworkEvents_MouseUpEventHandler MouseUpEvent_event = null;
		private _DGeoFrameworkEvents_MouseMoveEventHandler MouseMoveEvent_event = null;
		private _DGeoFrameworkEvents_KeyDownEventHandler KeyDownEvent_event = null;
		private _DGeoFrameworkEvents_KeyUpEventHandler KeyUpEvent_event = null;
		private System.EventHandler PaintEvent_event = null;
		private _DGeoFrameworkEvents_MapMovedEventHandler MapMoved_event = null;
		private _DGeoFrameworkEvents_MouseDblClickEventHandler MouseDblClick_event = null;
		private _DGeoFrameworkEvents_MouseWheelEventHandler MouseWheelEvent_event = null;
		private _DGeoFrameworkEvents_LayerChangingEventHandler LayerChanging_event = null;
		private _DGeoFrameworkEvents_LayerChangedEventHandler LayerChanged_event = null;
		private _DGeoFrameworkEvents_LayerLoadingEventHandler LayerLoading_event = null;
		private _DGeoFrameworkEvents_LayerLoadedEventHandler LayerLoaded_event = null;
		private System.EventHandler LayerLoadedAll_event = null;
		private _DGeoFrameworkEvents_MagnifyChangedEventHandler MagnifyChanged_event = null;
		private _DGeoFrameworkEvents_MapMovingEventHandler MapMoving_event = null;
		private _DGeoFrameworkEvents_AngleChangedEventHandler AngleChanged_event = null;
		private System.EventHandler FinishSearchThread_event = null;

		/// <summary>
		/// Passes the same CLSID as the AxHost.Clsid attribute to AxHost, which uses it to create
		/// the ActiveX object. The body is empty because the object is wired up later, in
		/// AttachInterfaces and CreateSink.
		/// </summary>
		public AxGeoFramework() : base("ef3f2113-c041-434b-8f67-ea7cc4c19df2")
		{
		}


		/// <summary>
		/// DispId matches the dispatch ID of the COM property. Hidden keeps the designer from
		/// writing this read-only value into generated form code.
		/// </summary>
		[
			DispId(2),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public string Version
		{
			get
			{
				// Turns a bare null dereference into AxHost's InvalidActiveXStateException, naming
				// the property and marking the access as a get. Callers get this if they read the
				// property before the ActiveX object is attached.
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Version;
			}
		}

		/// <summary>
		/// Returned as a plain object; the wrapper neither casts nor copies what the COM property
		/// returns.
		/// </summary>
		[
			DispId(3),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object InterfaceSet
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("InterfaceSet", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.InterfaceSet;
			}
		}

		[
			DispId(4),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object NewIdList
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NewIdList", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NewIdList;
			}
		}

		/// <summary>
		/// Like the other New getters, each read calls the COM property again; nothing here caches
		/// the result.
		/// </summary>
		[
			DispId(5),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object NewMetadata
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NewMetadata", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NewMetadata;
			}
		}

		[
			DispId(6),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object NewMappos
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NewMappos", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NewMappos;
			}
		}

		[
			DispId(7),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object NewMapposList
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NewMapposList", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NewMapposList;
			}
		}

		/// <summary>
		/// Same guard and pass-through as the other object-valued getters; only the dispatch ID and
		/// the name in the exception differ.
		/// </summary>
		[
			DispId(8),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object NewPoi
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NewPoi", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NewPoi;
			}
		}

		[
			DispId(9),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		virtual public object NewPoiList
		{
			get
			{
				if(ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NewPoiList", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NewPoiList;
			}
		}


		// イベントプロキシ


		public event _DGeoFrameworkEvents_MouseDownEventHandler MouseDownEvent
		{
			// Synchronized locks on this control instance for the accessor. As a result, adds and
			// removes running at the same time on any of these events cannot overwrite each
			// other's update to a delegate field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Combining with a null field yields the new handler alone. For example,
				// subscribing h1 and then h2 moves the field from null to h1 to [h1, h2], and
				// raising calls h1 before h2. Adding the same handler twice makes it run twice.
				MouseDownEvent_event = (_DGeoFrameworkEvents_MouseDownEventHandler)System.Delegate.Combine(MouseDownEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing h1 from [h1, h2] leaves h2, and removing h2 then leaves null, so the
				// Raise method skips the call. Removing a handler that was never added leaves the
				// field unchanged.
				MouseDownEvent_event = (_DGeoFrameworkEvents_MouseDownEventHandler)System.Delegate.Remove(MouseDownEvent_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MouseUpEventHandler MouseUpEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MouseUpEvent_event = (_DGeoFrameworkEvents_MouseUpEventHandler)System.Delegate.Combine(MouseUpEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MouseUpEvent_event = (_DGeoFrameworkEvents_MouseUpEventHandler)System.Delegate.Remove(MouseUpEvent_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MouseMoveEventHandler MouseMoveEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MouseMoveEvent_event = (_DGeoFrameworkEvents_MouseMoveEventHandler)System.Delegate.Combine(MouseMoveEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MouseMoveEvent_event = (_DGeoFrameworkEvents_MouseMoveEventHandler)System.Delegate.Remove(MouseMoveEvent_event, value);
			}
		}


		public event _DGeoFrameworkEvents_KeyDownEventHandler KeyDownEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				KeyDownEvent_event = (_DGeoFrameworkEvents_KeyDownEventHandler)System.Delegate.Combine(KeyDownEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				KeyDownEvent_event = (_DGeoFrameworkEvents_KeyDownEventHandler)System.Delegate.Remove(KeyDownEvent_event, value);
			}
		}


		public event _DGeoFrameworkEvents_KeyUpEventHandler KeyUpEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				KeyUpEvent_event = (_DGeoFrameworkEvents_KeyUpEventHandler)System.Delegate.Combine(KeyUpEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				KeyUpEvent_event = (_DGeoFrameworkEvents_KeyUpEventHandler)System.Delegate.Remove(KeyUpEvent_event, value);
			}
		}


		/// <summary>
		/// Backs the class's DefaultEvent, so this is the event the designer picks when the control
		/// is double-clicked.
		/// </summary>
		public event System.EventHandler PaintEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				PaintEvent_event = (System.EventHandler)System.Delegate.Combine(PaintEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				PaintEvent_event = (System.EventHandler)System.Delegate.Remove(PaintEvent_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MapMovedEventHandler MapMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MapMoved_event = (_DGeoFrameworkEvents_MapMovedEventHandler)System.Delegate.Combine(MapMoved_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MapMoved_event = (_DGeoFrameworkEvents_MapMovedEventHandler)System.Delegate.Remove(MapMoved_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MouseDblClickEventHandler MouseDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MouseDblClick_event = (_DGeoFrameworkEvents_MouseDblClickEventHandler)System.Delegate.Combine(MouseDblClick_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MouseDblClick_event = (_DGeoFrameworkEvents_MouseDblClickEventHandler)System.Delegate.Remove(MouseDblClick_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MouseWheelEventHandler MouseWheelEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MouseWheelEvent_event = (_DGeoFrameworkEvents_MouseWheelEventHandler)System.Delegate.Combine(MouseWheelEvent_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MouseWheelEvent_event = (_DGeoFrameworkEvents_MouseWheelEventHandler)System.Delegate.Remove(MouseWheelEvent_event, value);
			}
		}


		/// <summary>
		/// Subscribers see the layer change before the matching LayerChanged event, provided the
		/// COM control sends the callbacks in that order; this wrapper does not reorder them.
		/// </summary>
		public event _DGeoFrameworkEvents_LayerChangingEventHandler LayerChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LayerChanging_event = (_DGeoFrameworkEvents_LayerChangingEventHandler)System.Delegate.Combine(LayerChanging_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayerChanging_event = (_DGeoFrameworkEvents_LayerChangingEventHandler)System.Delegate.Remove(LayerChanging_event, value);
			}
		}


		public event _DGeoFrameworkEvents_LayerChangedEventHandler LayerChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LayerChanged_event = (_DGeoFrameworkEvents_LayerChangedEventHandler)System.Delegate.Combine(LayerChanged_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayerChanged_event = (_DGeoFrameworkEvents_LayerChangedEventHandler)System.Delegate.Remove(LayerChanged_event, value);
			}
		}


		public event _DGeoFrameworkEvents_LayerLoadingEventHandler LayerLoading
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LayerLoading_event = (_DGeoFrameworkEvents_LayerLoadingEventHandler)System.Delegate.Combine(LayerLoading_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayerLoading_event = (_DGeoFrameworkEvents_LayerLoadingEventHandler)System.Delegate.Remove(LayerLoading_event, value);
			}
		}


		public event _DGeoFrameworkEvents_LayerLoadedEventHandler LayerLoaded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LayerLoaded_event = (_DGeoFrameworkEvents_LayerLoadedEventHandler)System.Delegate.Combine(LayerLoaded_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayerLoaded_event = (_DGeoFrameworkEvents_LayerLoadedEventHandler)System.Delegate.Remove(LayerLoaded_event, value);
			}
		}


		public event System.EventHandler LayerLoadedAll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LayerLoadedAll_event = (System.EventHandler)System.Delegate.Combine(LayerLoadedAll_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayerLoadedAll_event = (System.EventHandler)System.Delegate.Remove(LayerLoadedAll_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MagnifyChangedEventHandler MagnifyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MagnifyChanged_event = (_DGeoFrameworkEvents_MagnifyChangedEventHandler)System.Delegate.Combine(MagnifyChanged_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MagnifyChanged_event = (_DGeoFrameworkEvents_MagnifyChangedEventHandler)System.Delegate.Remove(MagnifyChanged_event, value);
			}
		}


		public event _DGeoFrameworkEvents_MapMovingEventHandler MapMoving
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				MapMoving_event = (_DGeoFrameworkEvents_MapMovingEventHandler)System.Delegate.Combine(MapMoving_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				MapMoving_event = (_DGeoFrameworkEvents_MapMovingEventHandler)System.Delegate.Remove(MapMoving_event, value);
			}
		}


		public event _DGeoFrameworkEvents_AngleChangedEventHandler AngleChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AngleChanged_event = (_DGeoFrameworkEvents_AngleChangedEventHandler)System.Delegate.Combine(AngleChanged_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AngleChanged_event = (_DGeoFrameworkEvents_AngleChangedEventHandler)System.Delegate.Remove(AngleChanged_event, value);
			}
		}


		/// <summary>
		/// Same accessor pattern as the other events; the EventArgs it delivers is always
		/// EventArgs.Empty.
		/// </summary>
		public event System.EventHandler FinishSearchThread
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FinishSearchThread_event = (System.EventHandler)System.Delegate.Combine(FinishSearchThread_event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FinishSearchThread_event = (System.EventHandler)System.Delegate.Remove(FinishSearchThread_event, value);
			}
		}


		/// <summary>
		/// Uses the same guard as the properties, but the exception reports MethodInvoke instead of
		/// PropertyGet. The result is whatever object the COM method returns, unchanged.
		/// </summary>
		virtual public object EnumInterfaceSets()
		{
			if(ocx == null) 
			{
				throw new AxHost.InvalidActiveXStateException("EnumInterfaceSets", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object pVal =  ocx.EnumInterfaceSets();
			return pVal;
		}



		/// <summary>
		/// AxHost calls this when it hooks up events. It relies on ocx having been set by
		/// AttachInterfaces, because the cookie connects the multicaster to the
		/// _DGeoFrameworkEvents connection point of that object.
		/// </summary>
		override protected void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxGeoFrameworkEventMulticaster(this);
				// If this throws, the empty catch hides the error and cookie stays null. The
				// control still works, but none of its eighteen events is raised.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(GeoFrameworkLib._DGeoFrameworkEvents));
			} 
			catch(System.Exception) 
			{
			}
		}
		

		/// <summary>
		/// Undoes CreateSink so that COM stops calling the multicaster; any failure is hidden by
		/// the empty catch.
		/// </summary>
		override protected void DetachSink() 
		{
			try 
			{
				// When CreateSink failed, cookie is null and this call throws, which the catch
				// also hides.
				cookie.Disconnect();
			} 
			catch(System.Exception) 
			{
			}
		}
		
		

		/// <summary>
		/// AxHost calls this once the ActiveX object exists, giving the wrapper a typed reference
		/// for the property getters.
		/// </summary>
		override protected void AttachInterfaces() 
		{
			try 
			{
				// GetOcx returns the underlying ActiveX object. If the cast fails, the exception
				// is swallowed and ocx stays null, and every later property access throws
				// InvalidActiveXStateException.
				ocx = (GeoFrameworkLib._DGeoFramework)GetOcx();
			} 
			catch(System.Exception) 
			{
			}
		}
		
	
		/// <summary>
		/// Called only by the multicaster. The null check skips the call when nobody has
		/// subscribed. Otherwise the handlers run one after another in subscription order, and an
		/// exception from one stops the rest and propagates out through the multicaster's COM
		/// callback.
		/// </summary>
		internal void RaiseOnMouseDownEvent(object sender, _DGeoFrameworkEvents_MouseDownEvent e)
		{
			if (MouseDownEvent_event != null)
			{
				MouseDownEvent_event(sender, e);
			}
		}
		
		internal void RaiseOnMouseUpEvent(object sender, _DGeoFrameworkEvents_MouseUpEvent e)
		{
			if (MouseUpEvent_event != null)
			{
				MouseUpEvent_event(sender, e);
			}
		}
		
		internal void RaiseOnMouseMoveEvent(object sender, _DGeoFrameworkEvents_MouseMoveEvent e)
		{
			if (MouseMoveEvent_event != null)
			{
				MouseMoveEvent_event(sender, e);
			}
		}
		
		internal void RaiseOnKeyDownEvent(object sender, _DGeoFrameworkEvents_KeyDownEvent e)
		{
			if (KeyDownEvent_event != null)
			{
				KeyDownEvent_event(sender, e);
			}
		}
		
		internal void RaiseOnKeyUpEvent(object sender, _DGeoFrameworkEvents_KeyUpEvent e)
		{
			if (KeyUpEvent_event != null)
			{
				KeyUpEvent_event(sender, e);
			}
		}
		
		/// <summary>
		/// The sender passed in is the host, so a paint handler receives the control and not the
		/// COM object.
		/// </summary>
		internal void RaiseOnPaintEvent(object sender, System.EventArgs e)
		{
			if (PaintEvent_event != null)
			{
				PaintEvent_event(sender, e);
			}
		}
		
		internal void RaiseOnMapMoved(object sender, _DGeoFrameworkEvents_MapMovedEvent e)
		{
			if (MapMoved_event != null)
			{
				MapMoved_event(sender, e);
			}
		}
		
		internal void RaiseOnMouseDblClick(object sender, _DGeoFrameworkEvents_MouseDblClickEvent e)
		{
			if (MouseDblClick_event != null)
			{
				MouseDblClick_event(sender, e);
			}
		}
		
		internal void RaiseOnMouseWheelEvent(object sender, _DGeoFrameworkEvents_MouseWheelEvent e)
		{
			if (MouseWheelEvent_event != null)
			{
				MouseWheelEvent_event(sender, e);
			}
		}
		
		/// <summary>
		/// Each handler receives the same argument object in turn. Nothing reads it back after they
		/// return, so changing its fields does not affect the COM control.
		/// </summary>
		internal void RaiseOnLayerChanging(object sender, _DGeoFrameworkEvents_LayerChangingEvent e)
		{
			if (LayerChanging_event != null)
			{
				LayerChanging_event(sender, e);
			}
		}
		
		internal void RaiseOnLayerChanged(object sender, _DGeoFrameworkEvents_LayerChangedEvent e)
		{
			if (LayerChanged_event != null)
			{
				LayerChanged_event(sender, e);
			}
		}
		
		internal void RaiseOnLayerLoading(object sender, _DGeoFrameworkEvents_LayerLoadingEvent e)
		{
			if (LayerLoading_event != null)
			{
				LayerLoading_event(sender, e);
			}
		}
		
		internal void RaiseOnLayerLoaded(object sender, _DGeoFrameworkEvents_LayerLoadedEvent e)
		{
			if (LayerLoaded_event != null)
			{
				LayerLoaded_event(sender, e);
			}
		}
		
		/// <summary>
		/// Fires once per COM LayerLoadedAll callback, separately from the per-layer LayerLoaded
		/// events.
		/// </summary>
		internal void RaiseOnLayerLoadedAll(object sender, System.EventArgs e)
		{
			if (LayerLoadedAll_event != null)
			{
				LayerLoadedAll_event(sender, e);
			}
		}
		
		internal void RaiseOnMagnifyChanged(object sender, _DGeoFrameworkEvents_MagnifyChangedEvent e)
		{
			if (MagnifyChanged_event != null)
			{
				MagnifyChanged_event(sender, e);
			}
		}
		
		internal void RaiseOnMapMoving(object sender, _DGeoFrameworkEvents_MapMovingEvent e)
		{
			if (MapMoving_event != null)
			{
				MapMoving_event(sender, e);
			}
		}
		
		internal void RaiseOnAngleChanged(object sender, _DGeoFrameworkEvents_AngleChangedEvent e)
		{
			if (AngleChanged_event != null)
			{
				AngleChanged_event(sender, e);
			}
		}
		
		/// <summary>
		/// The last of the eighteen raise methods; like the rest, it does nothing when no handler
		/// is registered.
		/// </summary>
		internal void RaiseOnFinishSearchThread(object sender, System.EventArgs e)
		{
			if (FinishSearchThread_event != null)
			{
				FinishSearchThread_event(sender, e);
			}
		}
		
		
	}
}
