/*
 * Turns each callback of the _DGeoFrameworkEvents interface into a call on the owning
 * AxGeoFramework control. Every handler follows the same path: it packs the callback's arguments
 * into a new event-argument object, or a plain EventArgs when there are none, and passes it to the
 * matching RaiseOn method on parent, with parent as the sender. The only shared state is the
 * parent reference, which is set once in the constructor. The two key handlers also carry data
 * back, by copying the key code out of the argument object after the raise returns.
 */
namespace AxGeoFrameworkLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is exposed to COM, so the component can
    /// reach this object only through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxGeoFrameworkEventMulticaster : GeoFrameworkLib._DGeoFrameworkEvents
    {
        /// <summary>
        /// Every handler dereferences this reference without a check, so it must be non-null before
        /// the component sends any event.
        /// </summary>
        private AxGeoFramework parent;

        public AxGeoFrameworkEventMulticaster(AxGeoFramework parent)
        {
            this.parent = parent;
        }

        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DGeoFrameworkEvents_MouseDownEvent e = new _DGeoFrameworkEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DGeoFrameworkEvents_MouseUpEvent e = new _DGeoFrameworkEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DGeoFrameworkEvents_MouseMoveEvent e = new _DGeoFrameworkEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        /// <summary>
        /// The key code is a ref parameter, so a value changed by a handler flows back to the
        /// component.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DGeoFrameworkEvents_KeyDownEvent e = new _DGeoFrameworkEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            // This copy has to run after the raise so that handler changes are seen. For example,
            // if a handler sets e.keyCode to 0, the component gets 0 back instead of the key it
            // sent.
            keyCode = e.keyCode;
        }

        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DGeoFrameworkEvents_KeyUpEvent e = new _DGeoFrameworkEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            // This copy-back works the same way as in KeyDown. It must stay after the raise.
            keyCode = e.keyCode;
        }

        public virtual void Paint()
        {
            // Paint has no arguments, so each call sends a fresh empty EventArgs.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnPaintEvent(parent, e);
        }

        /// <summary>
        /// Latitude and longitude arrive as integers and are passed on unchanged, with no scaling
        /// here.
        /// </summary>
        public virtual void MapMoved(int latitude, int longitude)
        {
            _DGeoFrameworkEvents_MapMovedEvent e = new _DGeoFrameworkEvents_MapMovedEvent(latitude, longitude);
            parent.RaiseOnMapMoved(parent, e);
        }

        public virtual void MouseDblClick(short button, short shift, int x, int y)
        {
            _DGeoFrameworkEvents_MouseDblClickEvent e = new _DGeoFrameworkEvents_MouseDblClickEvent(button, shift, x, y);
            parent.RaiseOnMouseDblClick(parent, e);
        }

        /// <summary>
        /// Unlike the other mouse handlers, this one takes an int keyFlags instead of a short
        /// shift. Both it and delta are passed on as received.
        /// </summary>
        public virtual void MouseWheel(int keyFlags, short delta, int x, int y)
        {
            _DGeoFrameworkEvents_MouseWheelEvent e = new _DGeoFrameworkEvents_MouseWheelEvent(keyFlags, delta, x, y);
            parent.RaiseOnMouseWheelEvent(parent, e);
        }

        /// <summary>
        /// This event carries the map position along with both layer IDs, whereas LayerChanged
        /// below carries only the IDs.
        /// </summary>
        public virtual void LayerChanging(string oldLayerID, string newLayerID, int latitude, int longitude)
        {
            _DGeoFrameworkEvents_LayerChangingEvent e = new _DGeoFrameworkEvents_LayerChangingEvent(oldLayerID, newLayerID, latitude, longitude);
            parent.RaiseOnLayerChanging(parent, e);
        }

        public virtual void LayerChanged(string oldLayerID, string newLayerID)
        {
            _DGeoFrameworkEvents_LayerChangedEvent e = new _DGeoFrameworkEvents_LayerChangedEvent(oldLayerID, newLayerID);
            parent.RaiseOnLayerChanged(parent, e);
        }

        public virtual void LayerLoading(string layerID, string layerTitle)
        {
            _DGeoFrameworkEvents_LayerLoadingEvent e = new _DGeoFrameworkEvents_LayerLoadingEvent(layerID, layerTitle);
            parent.RaiseOnLayerLoading(parent, e);
        }

        public virtual void LayerLoaded(string layerID, string layerTitle)
        {
            _DGeoFrameworkEvents_LayerLoadedEvent e = new _DGeoFrameworkEvents_LayerLoadedEvent(layerID, layerTitle);
            parent.RaiseOnLayerLoaded(parent, e);
        }

        /// <summary>
        /// There are no arguments, so an empty EventArgs is sent, as in Paint.
        /// </summary>
        public virtual void LayerLoadedAll()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnLayerLoadedAll(parent, e);
        }

        public virtual void MagnifyChanged(double oldMagnify, double newMagnify)
        {
            _DGeoFrameworkEvents_MagnifyChangedEvent e = new _DGeoFrameworkEvents_MagnifyChangedEvent(oldMagnify, newMagnify);
            parent.RaiseOnMagnifyChanged(parent, e);
        }

        public virtual void MapMoving(int latitude, int longitude)
        {
            _DGeoFrameworkEvents_MapMovingEvent e = new _DGeoFrameworkEvents_MapMovingEvent(latitude, longitude);
            parent.RaiseOnMapMoving(parent, e);
        }

        public virtual void AngleChanged(double oldAngle, double newAngle)
        {
            _DGeoFrameworkEvents_AngleChangedEvent e = new _DGeoFrameworkEvents_AngleChangedEvent(oldAngle, newAngle);
            parent.RaiseOnAngleChanged(parent, e);
        }

        /// <summary>
        /// This is the last callback and follows the same argument-free pattern.
        /// </summary>
        public virtual void FinishSearchThread()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFinishSearchThread(parent, e);
        }
    }
}
