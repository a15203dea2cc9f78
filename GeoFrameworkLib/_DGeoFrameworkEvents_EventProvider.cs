/*
 * Keeps one COM connection point for the map component's event interface and lets managed code
 * attach delegates to its events. Each add_ method locks the instance, looks up the connection
 * point on first use through Init, creates a fresh sink helper that carries only that one
 * delegate, registers it with Advise and records the returned cookie in a shared helper list. Each
 * remove_ method scans that list for the first helper holding an equal delegate for the same event
 * and unregisters it with Unadvise. When the helper removed was the last one of any event, it
 * releases the connection point and clears both fields, so the next add starts over from Init.
 */
namespace GeoFrameworkLib
{
    using System.Runtime.InteropServices;
    using System;
    
    internal sealed partial class _DGeoFrameworkEvents_EventProvider : _DGeoFrameworkEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Source object cast in the constructor. Init asks it for the connection point each time
        /// the provider goes from no handlers to one, so this field is never cleared.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers currently advised, in the order they were added, one per attached handler
        /// across all events. Null before the first add and again after the last remove; the
        /// remove_ methods treat null as nothing attached.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point shared by every helper in the list. Null means not connected; the add_
        /// methods test this field, not the list, to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point and starts an empty helper list. Called only from add_
        /// methods, under the instance lock, when m_ConnectionPoint is null. If FindConnectionPoint
        /// throws, neither field is assigned and the exception leaves the add_ method that called
        /// it.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp_ConnectionPoint = null;
            // Identifier of the outgoing event interface, built from its 16 bytes;
            // FindConnectionPoint returns the connection point registered under it, and the
            // interop layer throws if the container has none.
            System.Guid tmp_guid = new System.Guid(new byte[] {
                        28,
                        141,
                        103,
                        151,
                        221,
                        239,
                        209,
                        78,
                        143,
                        9,
                        242,
                        200,
                        127,
                        150,
                        164,
                        138});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            // Assigned only after the lookup succeeds, so a failed lookup leaves the provider
            // unconnected and the next add_ call retries.
            m_ConnectionPoint = tmp_ConnectionPoint;
            // A new list is made on every Init; any earlier list was set to null when the last
            // handler was removed.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Attaches one handler to MouseDown. Every call creates its own COM subscription, so
        /// adding the same delegate twice gives two helpers with two cookies, and it takes two
        /// remove_MouseDown calls to detach both.
        /// </summary>
        public void add_MouseDown(_DGeoFrameworkEvents_MouseDownEventHandler handler)
        {
            // Locks this instance for the whole method so that adds and removes for any event,
            // which all share the list and connection point, run one at a time. Any other code
            // that locks on this same object waits on the same lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // First handler ever, or first since the last one was removed: connect now rather
                // than in the constructor.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // The helper carries only this event's delegate; its other delegate fields stay
                // null, which is what lets each remove_ method tell helpers of different events
                // apart.
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                // Advise registers the helper as a sink with the component and returns a cookie
                // naming this subscription. If it throws, the helper is never added to the list,
                // so the list holds only helpers that were advised; the finally block still
                // releases the lock.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                // The cookie is all Unadvise needs later, so it is kept on the helper itself.
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Stored as given, with no null check.
                tmp_SinkHelper.m_MouseDownDelegate = handler;
                // Added last, once the subscription exists; the list count now includes this
                // helper, and the remove_ methods use that count to decide when to disconnect.
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Detaches the first helper whose MouseDown delegate equals the handler. Delegates compare
        /// equal when they have the same target and method, so a newly built delegate for the same
        /// method matches. If nothing matches, or nothing was ever attached, the call changes
        /// nothing.
        /// </summary>
        public void remove_MouseDown(_DGeoFrameworkEvents_MouseDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null when no handler of any event is attached, so there is nothing to unadvise.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is read once before the loop. That is enough because the loop ends
                    // right after RemoveAt and never reads past the shortened list.
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Only helpers created by add_MouseDown have this field set, so helpers of
                        // other events fail the null test and are skipped.
                        if (((tmp_SinkHelper.m_MouseDownDelegate != null) 
                                    && tmp_SinkHelper.m_MouseDownDelegate.Equals(handler)))
                        {
                            // Taken out of the list before Unadvise. If Unadvise throws, the
                            // helper is already gone from the list and the exception propagates
                            // once the lock is released.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // The count taken before removal covers helpers of all events.
                            // Example: with three helpers for MouseDown, Paint and KeyUp the count
                            // is 3, so the connection stays open for the other two; only when it
                            // was 1 does the method go on to disconnect.
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Releases the runtime's reference to the connection point, since no
                            // helper is advised on it any more.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Clearing both fields returns the provider to its unconnected state,
                            // so the next add_ for any event calls Init again and gets a fresh
                            // list.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_MouseDown, with the handler kept in the helper's MouseUp slot; it
        /// shares the one connection point and list with every other event.
        /// </summary>
        public void add_MouseUp(_DGeoFrameworkEvents_MouseUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // A MouseUp handler never reuses an existing helper, even one already advised for
                // another event.
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                // The cookie comes back only when Advise succeeds; on failure no helper is listed
                // for this handler.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one MouseUp subscription per call, the earliest one added that matches.
        /// </summary>
        public void remove_MouseUp(_DGeoFrameworkEvents_MouseUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // A helper from any other event has a null MouseUp field and is passed
                        // over.
                        if (((tmp_SinkHelper.m_MouseUpDelegate != null) 
                                    && tmp_SinkHelper.m_MouseUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // When helpers of any event remain, only this cookie is dropped and
                            // the connection point stays open.
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Reached only when this MouseUp helper was the sole one left.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a MouseMove handler; the connection point is looked up on first use and reused
        /// by every later add_ call.
        /// </summary>
        public void add_MouseMove(_DGeoFrameworkEvents_MouseMoveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                // Each call is one Advise to the component, so attaching N handlers creates N
                // separate sinks and N cookies.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Walks the list in insertion order, so with duplicates the earliest-added matching helper
        /// is the one removed and later copies stay attached.
        /// </summary>
        public void remove_MouseMove(_DGeoFrameworkEvents_MouseMoveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_MouseMoveDelegate != null) 
                                    && tmp_SinkHelper.m_MouseMoveDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie handed back by Advise in add_MouseMove names exactly
                            // which sink to detach.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Last helper of any kind is gone: the connection point is released
                            // and forgotten, while m_ConnectionPointContainer is kept for a later
                            // Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a KeyDown handler in the same order as the other add_ methods: connect if
        /// needed, advise, record cookie and delegate, then list the helper.
        /// </summary>
        public void add_KeyDown(_DGeoFrameworkEvents_KeyDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // The KeyDown slot is what remove_KeyDown later tests for a match.
                tmp_SinkHelper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removing a KeyDown handler that was never added, or was already removed, leaves the list
        /// and connection as they were.
        /// </summary>
        public void remove_KeyDown(_DGeoFrameworkEvents_KeyDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_KeyDownDelegate != null) 
                                    && tmp_SinkHelper.m_KeyDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie saved when this helper was advised.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // The list held only this KeyDown helper, so the provider disconnects.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a KeyUp subscription; the returned cookie and the handler are kept together on a
        /// new helper.
        /// </summary>
        public void add_KeyUp(_DGeoFrameworkEvents_KeyUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_KeyUpDelegate = handler;
                // From here until it is removed, this helper counts toward keeping the connection
                // point alive.
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the KeyUp helper to drop by delegate equality, not by reference to the helper
        /// object.
        /// </summary>
        public void remove_KeyUp(_DGeoFrameworkEvents_KeyUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_KeyUpDelegate != null) 
                                    && tmp_SinkHelper.m_KeyUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Only this helper's subscription ends; helpers for other events keep
                            // their own cookies.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Count was 1, so nothing else depends on the connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a Paint handler through its own helper and cookie.
        /// </summary>
        public void add_Paint(_DGeoFrameworkEvents_PaintEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the Paint slot is set; other slots of this helper stay null.
                tmp_SinkHelper.m_PaintDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Example: add Paint handler P twice, giving two helpers and a count of 2. The first
        /// remove_Paint(P) sees count 2, removes the first helper and breaks with the connection
        /// kept; the second sees count 1, removes the other helper and releases the connection
        /// point.
        /// </summary>
        public void remove_Paint(_DGeoFrameworkEvents_PaintEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Helpers whose Paint field is null belong to other events and never
                        // match.
                        if (((tmp_SinkHelper.m_PaintDelegate != null) 
                                    && tmp_SinkHelper.m_PaintDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Release happens only after the final Unadvise.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a MapMoved handler; if a previous remove emptied the list, Init runs again here
        /// and builds a new list.
        /// </summary>
        public void add_MapMoved(_DGeoFrameworkEvents_MapMovedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Kept in the MapMoved slot, which remove_MapMoved compares against.
                tmp_SinkHelper.m_MapMovedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Example: add MapMoved gives list [A] and a connection; remove MapMoved sees count 1,
        /// releases the connection and nulls both fields; a later add MapMoved finds
        /// m_ConnectionPoint null and calls Init again.
        /// </summary>
        public void remove_MapMoved(_DGeoFrameworkEvents_MapMovedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_MapMovedDelegate != null) 
                                    && tmp_SinkHelper.m_MapMovedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Detaches the sink from the component using its saved cookie.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // With the list null, later remove_ calls for any event return at once
                            // until something is added again.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a MouseDblClick handler; like every add_, it runs under the instance lock.
        /// </summary>
        public void add_MouseDblClick(_DGeoFrameworkEvents_MouseDblClickEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the MouseDblClick slot is filled on this helper.
                tmp_SinkHelper.m_MouseDblClickDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one MouseDblClick subscription whose delegate equals the handler.
        /// </summary>
        public void remove_MouseDblClick(_DGeoFrameworkEvents_MouseDblClickEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_MouseDblClickDelegate != null) 
                                    && tmp_SinkHelper.m_MouseDblClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise after RemoveAt; both are inside the lock, so no add_ can
                            // run between them.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // The connection point is released because this was the only helper
                            // listed.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a MouseWheel handler as a separate subscription.
        /// </summary>
        public void add_MouseWheel(_DGeoFrameworkEvents_MouseWheelEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                // A throw here leaves the list unchanged and releases the lock through finally.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_SinkHelper.m_MouseWheelDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans for a MouseWheel helper with an equal delegate; the first match ends the search.
        /// </summary>
        public void remove_MouseWheel(_DGeoFrameworkEvents_MouseWheelEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_MouseWheelDelegate != null) 
                                    && tmp_SinkHelper.m_MouseWheelDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Ends this helper's subscription with the component.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Runs only when the count before removal was 1.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a LayerChanging handler through a new helper and cookie.
        /// </summary>
        public void add_LayerChanging(_DGeoFrameworkEvents_LayerChangingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the LayerChanging slot is set.
                tmp_SinkHelper.m_LayerChangingDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one LayerChanging subscription; unmatched handlers leave everything untouched.
        /// </summary>
        public void remove_LayerChanging(_DGeoFrameworkEvents_LayerChangingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_LayerChangingDelegate != null) 
                                    && tmp_SinkHelper.m_LayerChangingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The saved cookie selects which sink the component stops calling.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // No helper of any event remains, so the shared connection point is
                            // released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a LayerChanged handler; the connection point is created on first use.
        /// </summary>
        public void add_LayerChanged(_DGeoFrameworkEvents_LayerChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // The LayerChanged slot is what identifies this helper's event.
                tmp_SinkHelper.m_LayerChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the earliest-added LayerChanged helper whose delegate equals the handler.
        /// </summary>
        public void remove_LayerChanged(_DGeoFrameworkEvents_LayerChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_LayerChangedDelegate != null) 
                                    && tmp_SinkHelper.m_LayerChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Detaches that helper's sink from the component.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Reached only when this LayerChanged helper was the last one listed.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a LayerLoading handler with its own Advise call.
        /// </summary>
        public void add_LayerLoading(_DGeoFrameworkEvents_LayerLoadingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the LayerLoading slot is set; the others stay null.
                tmp_SinkHelper.m_LayerLoadingDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Drops one LayerLoading subscription per call.
        /// </summary>
        public void remove_LayerLoading(_DGeoFrameworkEvents_LayerLoadingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_LayerLoadingDelegate != null) 
                                    && tmp_SinkHelper.m_LayerLoadingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the cookie from add_LayerLoading.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Count was 1 before removal, so the connection point is released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a LayerLoaded handler as its own subscription.
        /// </summary>
        public void add_LayerLoaded(_DGeoFrameworkEvents_LayerLoadedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Stored in the LayerLoaded slot for later matching.
                tmp_SinkHelper.m_LayerLoadedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one LayerLoaded helper whose delegate matches; others remain advised.
        /// </summary>
        public void remove_LayerLoaded(_DGeoFrameworkEvents_LayerLoadedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_LayerLoadedDelegate != null) 
                                    && tmp_SinkHelper.m_LayerLoadedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Ends this helper's subscription.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // The list held only this helper, so the provider disconnects.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a LayerLoadedAll handler; it keeps its own helper even though the LayerLoaded
        /// one may also be listed.
        /// </summary>
        public void add_LayerLoadedAll(_DGeoFrameworkEvents_LayerLoadedAllEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the LayerLoadedAll slot is set on this helper.
                tmp_SinkHelper.m_LayerLoadedAllDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches on the LayerLoadedAll slot alone, so LayerLoaded helpers are never removed here.
        /// </summary>
        public void remove_LayerLoadedAll(_DGeoFrameworkEvents_LayerLoadedAllEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_LayerLoadedAllDelegate != null) 
                                    && tmp_SinkHelper.m_LayerLoadedAllDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Detaches the sink using its saved cookie.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Last helper of any event: release and clear.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a MagnifyChanged handler with a fresh helper and cookie.
        /// </summary>
        public void add_MagnifyChanged(_DGeoFrameworkEvents_MagnifyChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the MagnifyChanged slot is filled.
                tmp_SinkHelper.m_MagnifyChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one MagnifyChanged subscription, the first equal delegate in list order.
        /// </summary>
        public void remove_MagnifyChanged(_DGeoFrameworkEvents_MagnifyChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_MagnifyChangedDelegate != null) 
                                    && tmp_SinkHelper.m_MagnifyChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Ends that subscription with the component.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Count before removal was 1, so no other helper needs the connection
                            // point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a MapMoving handler; it is separate from any MapMoved handler, even when the
        /// same object handles both.
        /// </summary>
        public void add_MapMoving(_DGeoFrameworkEvents_MapMovingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Stored in the MapMoving slot, not MapMoved.
                tmp_SinkHelper.m_MapMovingDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches on the MapMoving slot only, so MapMoved helpers stay attached.
        /// </summary>
        public void remove_MapMoving(_DGeoFrameworkEvents_MapMovingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_MapMovingDelegate != null) 
                                    && tmp_SinkHelper.m_MapMovingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with this helper's own cookie.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Only this MapMoving helper was listed, so the connection point is
                            // released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches an AngleChanged handler as its own subscription.
        /// </summary>
        public void add_AngleChanged(_DGeoFrameworkEvents_AngleChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the AngleChanged slot is set on this helper.
                tmp_SinkHelper.m_AngleChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one AngleChanged helper whose delegate equals the handler; no match means no
        /// change.
        /// </summary>
        public void remove_AngleChanged(_DGeoFrameworkEvents_AngleChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_AngleChangedDelegate != null) 
                                    && tmp_SinkHelper.m_AngleChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Detaches the matched sink from the component.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // Last helper listed: release the connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a FinishSearchThread handler under the same lock and steps as every other add_
        /// method.
        /// </summary>
        public void add_FinishSearchThread(_DGeoFrameworkEvents_FinishSearchThreadEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = new _DGeoFrameworkEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_dwCookie);
                tmp_SinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the FinishSearchThread slot is set.
                tmp_SinkHelper.m_FinishSearchThreadDelegate = handler;
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one FinishSearchThread subscription; as with every remove_, a handler never
        /// added leaves state untouched.
        /// </summary>
        public void remove_FinishSearchThread(_DGeoFrameworkEvents_FinishSearchThreadEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmp_iEventSinkCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (; (i < tmp_iEventSinkCount); i = (i + 1))
                    {
                        _DGeoFrameworkEvents_SinkHelper tmp_SinkHelper = ((_DGeoFrameworkEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmp_SinkHelper.m_FinishSearchThreadDelegate != null) 
                                    && tmp_SinkHelper.m_FinishSearchThreadDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Ends the matched helper's subscription by its cookie.
                            m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if ((tmp_iEventSinkCount > 1))
                            {
                                break;
                            }
                            // The count before removal was 1, so the provider returns to its
                            // unconnected state.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the component as its connection point container. The cast queries the COM object
        /// for IConnectionPointContainer and throws InvalidCastException if it is not supported; no
        /// connection is made until the first add_ call.
        /// </summary>
        public _DGeoFrameworkEvents_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Runs the class's Finalize cleanup now, then tells the garbage collector not to finalize
        /// this instance, so that cleanup does not run a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            // Called only after Finalize returns; if Finalize throws, finalization stays
            // scheduled.
            System.GC.SuppressFinalize(this);
        }
    }
}
