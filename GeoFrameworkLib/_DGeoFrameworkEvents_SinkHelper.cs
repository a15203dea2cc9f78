/*
 * Receives the map control's events through the _DGeoFrameworkEvents interface and passes each one
 * on to the delegate held in the public field of matching name. Subscribing code stores a handler
 * in a field, and combining delegates lets several listeners share one event. Each interface
 * method checks only its own field; when the field is null the event is dropped without any
 * effect. The internal constructor starts every field at null and the cookie at 0, so a fresh
 * helper forwards nothing until fields are assigned.
 */
namespace GeoFrameworkLib
{
    /// <summary>
    /// FHidden keeps the type out of type-library browsing, and ClassInterfaceType.None means COM
    /// sees only the implemented event interface, not a class interface built from these public
    /// members.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DGeoFrameworkEvents_SinkHelper : _DGeoFrameworkEvents
    {
        /// <summary>
        /// There is one delegate field per event. Each field is public so the owner can assign,
        /// combine or clear it directly, and a null field means that event is ignored.
        /// </summary>
        public GeoFrameworkLib._DGeoFrameworkEvents_MouseDownEventHandler m_MouseDownDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MouseUpEventHandler m_MouseUpDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_KeyDownEventHandler m_KeyDownDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_KeyUpEventHandler m_KeyUpDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_PaintEventHandler m_PaintDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MapMovedEventHandler m_MapMovedDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MouseDblClickEventHandler m_MouseDblClickDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MouseWheelEventHandler m_MouseWheelDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_LayerChangingEventHandler m_LayerChangingDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_LayerChangedEventHandler m_LayerChangedDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_LayerLoadingEventHandler m_LayerLoadingDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_LayerLoadedEventHandler m_LayerLoadedDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_LayerLoadedAllEventHandler m_LayerLoadedAllDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MagnifyChangedEventHandler m_MagnifyChangedDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_MapMovingEventHandler m_MapMovingDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_AngleChangedEventHandler m_AngleChangedDelegate;
        public GeoFrameworkLib._DGeoFrameworkEvents_FinishSearchThreadEventHandler m_FinishSearchThreadDelegate;
        /// <summary>
        /// This integer is set to 0 by the constructor, and no method in this class reads or
        /// changes it. Its value is whatever the holder of the helper stores there.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The button, shift state and x/y position are forwarded unchanged. With no handler the
        /// call returns at once and the event is lost.
        /// </summary>
        public void MouseDown(short button, short shift, int x, int y)
        {
            if (null != m_MouseDownDelegate)
            {
                this.m_MouseDownDelegate(button, shift, x, y);
                return;
            }
        }

        public void MouseUp(short button, short shift, int x, int y)
        {
            if (null != m_MouseUpDelegate)
            {
                this.m_MouseUpDelegate(button, shift, x, y);
                return;
            }
        }

        public void MouseMove(short button, short shift, int x, int y)
        {
            if (null != m_MouseMoveDelegate)
            {
                this.m_MouseMoveDelegate(button, shift, x, y);
                return;
            }
        }

        /// <summary>
        /// keyCode is passed by reference all the way through. If a handler writes keyCode = 0, the
        /// variable of whoever raised KeyDown holds 0 after this call returns.
        /// </summary>
        public void KeyDown(ref short keyCode, short shift)
        {
            if (null != m_KeyDownDelegate)
            {
                this.m_KeyDownDelegate(ref keyCode, shift);
                return;
            }
        }

        /// <summary>
        /// As with KeyDown, any value a handler writes into keyCode flows back to the caller.
        /// </summary>
        public void KeyUp(ref short keyCode, short shift)
        {
            if (null != m_KeyUpDelegate)
            {
                this.m_KeyUpDelegate(ref keyCode, shift);
                return;
            }
        }

        /// <summary>
        /// There are no arguments, so handlers get only the notification itself.
        /// </summary>
        public void Paint()
        {
            if (null != m_PaintDelegate)
            {
                this.m_PaintDelegate();
                return;
            }
        }

        /// <summary>
        /// Latitude and longitude are ints here and reach the handler without conversion.
        /// </summary>
        public void MapMoved(int latitude, int longitude)
        {
            if (null != m_MapMovedDelegate)
            {
                this.m_MapMovedDelegate(latitude, longitude);
                return;
            }
        }

        public void MouseDblClick(short button, short shift, int x, int y)
        {
            if (null != m_MouseDblClickDelegate)
            {
                this.m_MouseDblClickDelegate(button, shift, x, y);
                return;
            }
        }

        /// <summary>
        /// Unlike the other mouse events, the first argument is an int flags value and the second a
        /// short wheel delta. They are forwarded in that order.
        /// </summary>
        public void MouseWheel(int flags, short delta, int x, int y)
        {
            if (null != m_MouseWheelDelegate)
            {
                this.m_MouseWheelDelegate(flags, delta, x, y);
                return;
            }
        }

        /// <summary>
        /// LayerChanging carries the position as well as both layer IDs, while LayerChanged carries
        /// only the IDs.
        /// </summary>
        public void LayerChanging(string oldLayerID, string newLayerID, int latitude, int longitude)
        {
            if (null != m_LayerChangingDelegate)
            {
                this.m_LayerChangingDelegate(oldLayerID, newLayerID, latitude, longitude);
                return;
            }
        }

        public void LayerChanged(string oldLayerID, string newLayerID)
        {
            if (null != m_LayerChangedDelegate)
            {
                this.m_LayerChangedDelegate(oldLayerID, newLayerID);
                return;
            }
        }

        public void LayerLoading(string layerID, string layerTitle)
        {
            if (null != m_LayerLoadingDelegate)
            {
                this.m_LayerLoadingDelegate(layerID, layerTitle);
                return;
            }
        }

        public void LayerLoaded(string layerID, string layerTitle)
        {
            if (null != m_LayerLoadedDelegate)
            {
                this.m_LayerLoadedDelegate(layerID, layerTitle);
                return;
            }
        }

        public void LayerLoadedAll()
        {
            if (null != m_LayerLoadedAllDelegate)
            {
                this.m_LayerLoadedAllDelegate();
                return;
            }
        }

        public void MagnifyChanged(double oldMagnify, double newMagnify)
        {
            if (null != m_MagnifyChangedDelegate)
            {
                this.m_MagnifyChangedDelegate(oldMagnify, newMagnify);
                return;
            }
        }

        /// <summary>
        /// This has the same shape as MapMoved but its own field, so a handler stored for one never
        /// receives the other.
        /// </summary>
        public void MapMoving(int latitude, int longitude)
        {
            if (null != m_MapMovingDelegate)
            {
                this.m_MapMovingDelegate(latitude, longitude);
                return;
            }
        }

        public void AngleChanged(double oldAngle, double newAngle)
        {
            if (null != m_AngleChangedDelegate)
            {
                this.m_AngleChangedDelegate(oldAngle, newAngle);
                return;
            }
        }

        public void FinishSearchThread()
        {
            if (null != m_FinishSearchThreadDelegate)
            {
                this.m_FinishSearchThreadDelegate();
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly can create a helper. The explicit
        /// null and 0 assignments equal the defaults the runtime already gives these fields.
        /// </summary>
        internal _DGeoFrameworkEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MouseDownDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_PaintDelegate = null;
            this.m_MapMovedDelegate = null;
            this.m_MouseDblClickDelegate = null;
            this.m_MouseWheelDelegate = null;
            this.m_LayerChangingDelegate = null;
            this.m_LayerChangedDelegate = null;
            this.m_LayerLoadingDelegate = null;
            this.m_LayerLoadedDelegate = null;
            this.m_LayerLoadedAllDelegate = null;
            this.m_MagnifyChangedDelegate = null;
            this.m_MapMovingDelegate = null;
            this.m_AngleChangedDelegate = null;
            this.m_FinishSearchThreadDelegate = null;
        }
    }
}
