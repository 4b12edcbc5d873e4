using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Threading;
using System.Timers;
using Ralsafen.Rendering.Common.Streaming.Messages;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Text;
using Ralsafen.Rendering.Interfaces.Floor;
using Ralsafen.Rendering.Interfaces.Streaming;
using Ralsafen.Rendering.Interfaces.Texture;
using Timer = System.Timers.Timer;

namespace Ralsafen.Rendering.Common.Streaming
{
    /// <summary>
    /// Serves 3D-content to browser-based clients over a websocket-connection.
    /// 
    /// Usage: When your Ralsafen application starts (E.g. in you Ralsafen plugin's
    /// Load method), create a GraphicsServer by calling the constructor:
    /// var gs = new GraphicsServer(...);
    /// Then let the server start listening for connections by calling:
    /// gs.Start();
    /// </summary>
    public sealed class GraphicsServer : IGraphicsServer, IDisposable
    {
        #region Declarations

        /// <summary>
        /// Taken from the assembly holding GraphicsServer, so it reports this library's version,
        /// not the host application's.
        /// </summary>
        public Version Version { get; }
        /// <summary>
        /// Returns a snapshot copy of the keys, so callers can enumerate it while connections open
        /// and close.
        /// </summary>
        public IReadOnlyCollection<string> ClientIds => idToClientInfoMap.Keys.ToList();
        public bool IsRunning { get; private set; }

        private readonly IMeshObjectProvider meshObjectProvider;
        private readonly IFloorProvider floorProvider;
        private readonly ITextProvider textProvider;
        private readonly ITextureManager textureManager;
        /// <summary>
        /// Milliseconds the update loop waits between passes; SetUpdateInterval keeps it at 10 or
        /// more.
        /// </summary>
        private int updateInterval = 30;
        /// <summary>
        /// Volatile because it is set from connection and scene-clear callbacks and read by the
        /// update thread, which alone clears lastSentTransform.
        /// </summary>
        private volatile bool clearLastSent;
        private bool disposed;
        /// <summary>
        /// Counter sent with each ping; unsigned, so it wraps to zero rather than failing after its
        /// maximum.
        /// </summary>
        private uint keepAlive;
        private readonly IGraphicsConnectionManager graphicsConnectionManager;
        private readonly ServerMeshObjectObserver meshObjectObserver = new ServerMeshObjectObserver();
        private readonly ServerFloorObserver floorObserver = new ServerFloorObserver();
        private readonly ServerTextObserver textObserver = new ServerTextObserver();
        /// <summary>
        /// Last transform sent per object id, used as the base for change flags; only the update
        /// thread touches it, so it needs no locking.
        /// </summary>
        private readonly Dictionary<uint, Matrix4x4> lastSentTransform = new Dictionary<uint, Matrix4x4>();
        /// <summary>
        /// Fires every 10000 ms to send a ping to every client.
        /// </summary>
        private readonly Timer keepAliveTimer = new Timer(10000);
        private readonly MessageHub messageHub = new MessageHub();
        private readonly ConcurrentDictionary<string, ClientInfo> idToClientInfoMap = new ConcurrentDictionary<string, ClientInfo>();
        #endregion

        /// <summary>
        /// Every dependency is required; a null one throws ArgumentNullException before any
        /// subscription is made, so a failed construction leaves nothing attached.
        /// </summary>
        public GraphicsServer(IMeshObjectProvider meshObjectProvider, IFloorProvider floorProvider, ITextProvider textProvider, ITextureManager textureManager, IGraphicsConnectionManager websocketConnectionManager)
        {
            Version = Assembly.GetAssembly(typeof(GraphicsServer)).GetName().Version;
            this.meshObjectProvider = meshObjectProvider ?? throw new ArgumentNullException(nameof(meshObjectProvider));
            this.floorProvider = floorProvider ?? throw new ArgumentNullException(nameof(floorProvider));
            this.textProvider = textProvider ?? throw new ArgumentNullException(nameof(textProvider));
            this.textureManager = textureManager ?? throw new ArgumentNullException(nameof(textureManager));
            graphicsConnectionManager = websocketConnectionManager ?? throw new ArgumentNullException(nameof(websocketConnectionManager));

            // Protobuf types must be registered before any message is serialized or the receive
            // handler can deliver bytes.
            Serialization.RegisterTypesInProtoBuf();

            // Handlers are registered before the receive handler is wired, so no request arrives
            // without a handler.
            RegisterMessages();

            meshObjectProvider.Subscribe(meshObjectObserver);
            floorProvider.Subscribe(floorObserver);
            textProvider.Subscribe(textObserver);
            graphicsConnectionManager.SetConnectionHandlers(ConnectionOpened, ConnectionClosed);
            graphicsConnectionManager.SetLogger(Log.Logger);
            graphicsConnectionManager.SetReceiveHandler(messageHub.HandleBytesReceived);

            // A scene clear must reset delta compression and tell clients, otherwise later
            // transform deltas would be based on matrices the clients discarded.
            meshObjectObserver.SceneIsCleared += SceneIsCleared;
        }

        private void RegisterMessages()
        {
            messageHub.RegisterMessageHandler<RequestMessage>((int)MessageIds.Request, HandleRequest);
        }

        /// <summary>
        /// Calling Start again while running does nothing: IsRunning is set before the loop's
        /// thread starts.
        /// </summary>
        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;

            var t = new Thread(UpdateLoop) { IsBackground = true, Name = "Graphics Streaming Server" };
            t.Start();

            Log.Information("Ralsafen GraphicsServer " + Version.ToString(3) + " running");

            keepAliveTimer.AutoReset = true;
            keepAliveTimer.Start();
            // The handler is attached after the timer starts; the 10 second first interval leaves
            // room before the first Elapsed.
            keepAliveTimer.Elapsed += KeepAliveTimer_Elapsed;
        }

        /// <summary>
        /// Values below 10 ms are raised to 10 so the loop cannot spin; the new value applies on
        /// the next wait.
        /// </summary>
        public void SetUpdateInterval(int ms)
        {
            if (ms < 10) ms = 10;
            updateInterval = ms;
        }

        /// <summary>
        /// Runs on a thread-pool thread from System.Timers; exceptions are logged here because the
        /// timer would otherwise hide them.
        /// </summary>
        private void KeepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                SendMulticast((int)MessageIds.Ping, ++keepAlive);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Raised from the mesh observer's SceneCleared, on the thread that cleared the scene.
        /// </summary>
        private void SceneIsCleared(object sender, EventArgs e)
        {
            try
            {
                // Set before notifying, so the update thread drops old base matrices before
                // sending further transform deltas.
                clearLastSent = true;
                SendMulticast((int)MessageIds.Notify, new NotifyMessage { Type = NotificationTypes.SceneCleared });
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// The update loop stops after its current pass once disposed is set; connections and
        /// handlers set on the connection manager stay as they are.
        /// </summary>
        public void Dispose()
        {
            messageHub.UnRegisterMessageHandler((int)MessageIds.Request);
            meshObjectObserver.SceneIsCleared -= SceneIsCleared;
            meshObjectProvider.Unsubscribe(meshObjectObserver);
            floorProvider.Unsubscribe(floorObserver);
            textProvider.Unsubscribe(textObserver);

            disposed = true;
            keepAliveTimer.Elapsed -= KeepAliveTimer_Elapsed;
            keepAliveTimer.Dispose();
        }

        /// <summary>
        /// Gets called when a new websocket connection is openend.
        /// </summary>
        /// <param name="id">Unique id of the connection</param>
        private void ConnectionOpened(string id)
        {
            // A repeated open for a known id keeps its existing ClientInfo rather than replacing
            // it.
            if (idToClientInfoMap.ContainsKey(id)) return; // connection is already known
            var clientInfo = ClientInfo.Create(id);
            idToClientInfoMap[id] = clientInfo; // set the unique client id as key
            // A new client has no base matrices, so the next pass sends full matrices to all
            // clients.
            clearLastSent = true;
        }

        /// <summary>
        /// Gets called when a websocket connection is closed.
        /// </summary>
        /// <param name="id">Unique id of the connection</param>
        private void ConnectionClosed(string id)
        {
            // The entry is also removed under its UniqueClientId, so both keys go when they
            // differ.
            if (idToClientInfoMap.TryRemove(id, out var ci))
            {
                idToClientInfoMap.TryRemove(ci.UniqueClientId, out _);
            }
        }

        /// <summary>
        /// Returns false and logs a warning when the client id is not currently connected.
        /// </summary>
        public bool SetClientSceneLayerFilter(string clientId, List<string> sceneLayers)
        {
            if (idToClientInfoMap.TryGetValue(clientId, out var clientInfo))
            {
                clientInfo.SceneLayers = sceneLayers;
                return true;
            }
            else
            {
                Log.Warning("SetClientSceneLayerFilter: Client connection unknown!");
                return false;
            }
        }

        /// <summary>
        /// Handles a request message by sending the requested data back if available.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="receiver">The client id of the requesting websocket.</param>
        private void HandleRequest(RequestMessage msg, string receiver)
        {
            // The provider is checked for null at construction, so this early return is defensive
            // only.
            if (meshObjectProvider == null) return; // e.g. client tries to connect while session is unloading
            try
            {
                // Each handler runs on the receive thread and exceptions are logged so one bad
                // request does not break receiving.
                switch (msg.Type)
                {
                    case RequestTypes.Scene:
                        HandleSceneRequest(receiver);
                        break;
                    case RequestTypes.SingleMesh:
                        HandleSingleMeshRequest(msg, receiver);
                        break;
                    case RequestTypes.Texture:
                        HandleTextureRequest(msg, receiver);
                        break;
                    case RequestTypes.ServerInfo:
                        HandleServerStateRequest(receiver);
                        break;
                    default:
                        Log.Error($"Unknown client request type '{msg.Type}'");
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        private void HandleServerStateRequest(string receiver)
        {
            try
            {
                if (idToClientInfoMap.TryGetValue(receiver, out var clientInfo))
                {
                    var serverStateMessage = new ServerInfo() { ServerVersion = Version.ToString(), ClientId = clientInfo.UniqueClientId };
                    Send((int)MessageIds.ServerInfo, serverStateMessage, receiver);
                }
                else
                {
                    Log.Warning("Could not send ServerStateMessage: ClientInfo not found.");
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Sends all entire 3D-scene to client
        /// </summary>
        /// <param name="receiver"></param>
        private void HandleSceneRequest(string receiver)
        {
            if (!idToClientInfoMap.TryGetValue(receiver, out var clientInfo))
            {
                Log.Warning($"Graphics server received scene request from unknown client {receiver}");
                return;
            }

            // Set before sending, so the flag is true even if a send below fails partway.
            clientInfo.SceneRequested = true;

            //Send all meshobjects
            foreach (var meshObject in meshObjectProvider.Objects.Values)
            {
                if (!clientInfo.Shows(meshObject.SceneLayer)) continue;
                var msg = meshObject.ToSerializable();
                // Stops at the first failed send; the rest of the scene is not sent to this
                // client.
                if (!Send((int) MessageIds.AddMesh, msg, receiver)) return;
            }

            //Send all floors
            foreach (var floor in floorProvider.Objects.Values)
            {
                var msg = floor.ToSerializable();
                if (!Send((int) MessageIds.AddFloor, msg, receiver)) return;
            }

            //Send all texts
            foreach (var text in textProvider.Objects.Values)
            {
                if (!clientInfo.Shows(text.SceneLayer)) continue;
                var msg = Serialization.ToSerializable(text);
                if (!Send((int) MessageIds.AddText, msg, receiver)) return;
            }

            //Send all texts with a line
            foreach (var text in textProvider.ObjectsWithLine.Values)
            {
                if (!clientInfo.Shows(text.SceneLayer)) continue;
                var msg = Serialization.ToSerializable(text);
                if (!Send((int) MessageIds.AddTextWithLine, msg, receiver)) return;
            }
        }

        private void HandleSingleMeshRequest(RequestMessage msg, string receiver)
        {
            // Looks up by mesh data id, not object id; objects without mesh data are skipped, and
            // an unknown id sends nothing.
            var meshObject = meshObjectProvider.Objects.Values.FirstOrDefault(m => m.MeshData != null && m.MeshData.Id == msg.Id);
            if (meshObject != null)
            {
                var meshData = Serialization.ToSerializable(meshObject.MeshData);
                Send((int)MessageIds.MeshData, meshData, receiver);
            }
        }

        private void HandleTextureRequest(RequestMessage msg, string receiver)
        {
            //Send the texture (only one at a time)
            var texture = textureManager.GetTexture(Convert.ToInt32(msg.Id));
            if (texture != null)
            {
                var textureData = texture.ToSerializable();
                Send((int) MessageIds.TextureData, textureData, receiver);
            }
        }

        /// <summary>
        /// Extracts a message contain the transform and a flag
        /// indicating what matrix fields have changed.
        /// Used to reduce the size of transform update messages.
        /// </summary>
        /// <param name="id">Id of the object having its matrix transform changed.</param>
        /// <param name="t">Matrix containing the new transform</param>
        /// <returns>Message ready for sending</returns>
        private IdFlagTransform CompressTransformations(uint id, Matrix4x4 t)
        {
            var trans = new IdFlagTransform() { Id = id };

            // The base is the last matrix sent, not the last seen, so skipped or unsent changes
            // still show up in the next delta.
            if (lastSentTransform.TryGetValue(id, out var org))
            {
                // if number was found, compare last sent with current
                trans.Flags = MatrixCompression.GetChangeFlags(org, t);
            }
            else
            {
                // The number was not found, send a full matrix transform
                trans.Flags = 0xFFFF; // all flags high (send entire matrix)
            }

            // Extract matrix fields that has changed into array
            if (trans.Flags > 0)
            {
                trans.Transform = MatrixCompression.ToArray(t, trans.Flags);
            }

            return trans;
        }

        /// <summary>
        /// Sends a message to a single connected client.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="msg">Message object</param>
        /// <param name="receiver">Unique id of websocket connection</param>
        /// <returns>True if everything went well</returns>
        private bool Send(int id, object msg, string receiver)
        {
            var buffer = MessageHub.Serialize(id, msg);
            return graphicsConnectionManager.Send(buffer, receiver);
        }

        /// <summary>
        /// Sends a message to all connected graphic clients, or, for a scene object, to those
        /// whose scene layer filter shows it
        /// </summary>
        /// <param name="id"></param>
        /// <param name="msg"></param>
        /// <param name="sceneObject">The object the message is about, or null</param>
        private void SendMulticast(int id, object msg, ISceneObject sceneObject = null)
        {
            // Serialized once and the same buffer goes to every client; send failures are ignored
            // per client.
            var buffer = MessageHub.Serialize(id, msg);

            foreach (var ci in idToClientInfoMap.Values)
            {
                if (sceneObject != null && !ci.Shows(sceneObject.SceneLayer)) continue;
                graphicsConnectionManager.Send(buffer, ci.UniqueClientId);
            }
        }

        /// <summary>
        /// Infinite loop handling serverside scene update and
        /// sending appropriate messages to all connected clients.
        /// Log all thrown exceptions and keep looping.
        /// </summary>
        private void UpdateLoop()
        {
            // Never set, so WaitOne only serves as a timed sleep of updateInterval.
            var idleEvent = new ManualResetEvent(false);
            while (!disposed)
            {
                try
                {
                    // Clearing here, at the start of a pass, keeps the dictionary on one thread.
                    if (clearLastSent)
                    {
                        lastSentTransform.Clear();
                        clearLastSent = false;
                    }

                    // Handle added meshobjects
                    while (meshObjectObserver.AddedObjects.TryTake(out var meshObject))
                    {
                        // The added message already carries the current transform, so a pending
                        // transform update for it is dropped.
                        meshObjectObserver.TransformedObjects.TryRemove(meshObject, out _);
                        var msg = meshObject.ToSerializable();
                        SendMulticast((int)MessageIds.AddMesh, msg, meshObject);
                    }

                    // Handle removed meshobjects
                    while (meshObjectObserver.RemovedObjects.TryTake(out var meshObject))
                    {
                        // Remember to remove the removed object from transform update list
                        lastSentTransform.Remove(meshObject.Id);
                        SendMulticast((int)MessageIds.Notify, 
                            new NotifyMessage { Type = NotificationTypes.MeshObjectRemoved, Id = meshObject.Id });
                    }

                    // Handle changed meshobjects
                    while (meshObjectObserver.ChangedObjects.TryTake(out var meshObject))
                    {
                        if (meshObject.MeshData == null)
                        {
                            // Objects without mesh data are dropped from the change queue and not
                            // sent again.
                            continue; // at least one test test used null meshdata - prevent NullReferenceException
                        }
                        var msg = meshObject.ToSerializable();
                        SendMulticast((int) MessageIds.MeshChange, msg, meshObject);
                    }

                    // Send transform changes    
                    var mtm = new TransformMessage() { Transforms = new List<IdFlagTransform>() };
                    foreach (var t in meshObjectObserver.TransformedObjects)
                    {
                        // Entries stay in the dictionary after sending; false marks them as sent.
                        if (t.Value == false) continue; // not changed

                        // Hidden objects keep their pending flag, so their latest transform is
                        // sent once they become visible.
                        if (!t.Key.Visible) continue; // we don't care about transforms from nonvisible objects

                        // clear the changed flag and save fresh data
                        meshObjectObserver.TransformedObjects[t.Key] = false;
                        var currentTransform = t.Key.Transformation;
                        var trans = CompressTransformations(t.Key.Id, currentTransform);

                        mtm.Transforms.Add(trans);
                        // Recorded even when no client is connected, so a client joining later
                        // relies on the reset in ConnectionOpened to get full matrices.
                        lastSentTransform[t.Key.Id] = currentTransform;
                    }
                    if (mtm.Transforms.Any())
                    {
                        // One message per pass carries every changed transform.
                        SendMulticast((int) MessageIds.Matrix, mtm);
                    }

                    /* Floors */

                    // Handle added floors
                    while (floorObserver.AddedItems.TryTake(out var floor))
                    {
                        var msg = floor.ToSerializable();
                        SendMulticast((int) MessageIds.AddFloor, msg);
                    }
                    // Handle removed floors
                    while (floorObserver.RemovedItems.TryTake(out var floor))
                    {
                        SendMulticast((int)MessageIds.Notify,
                            new NotifyMessage { Type = NotificationTypes.FloorRemoved, Id = floor.Id });
                    }
                    // Handle changed floors
                    while (floorObserver.ChangedItems.TryTake(out var floor))
                    {
                        var msg = floor.ToSerializable();
                        SendMulticast((int) MessageIds.FloorChange, msg);
                    }

                    /* Texts */

                    // handle added texts
                    while (textObserver.AddedItems.TryTake(out var text))
                    {
                        var msg = Serialization.ToSerializable(text);
                        SendMulticast((int) MessageIds.AddText, msg, text);
                    }

                    // Texts with a line have their own queues and message ids, separate from plain
                    // texts.
                    while (textObserver.AddedItemsWithLine.TryTake(out var text))
                    {
                        var msg = Serialization.ToSerializable(text);
                        SendMulticast((int)MessageIds.AddTextWithLine, msg, text);
                    }


                    // handle removed texts
                    while (textObserver.RemovedItems.TryTake(out var text))
                    {
                        SendMulticast((int)MessageIds.Notify,
                            new NotifyMessage { Type = NotificationTypes.TextRemoved, Id = text.Id });
                    }

                    while (textObserver.RemovedItemsWithLine.TryTake(out var text))
                    {
                        SendMulticast((int)MessageIds.Notify,
                            new NotifyMessage { Type = NotificationTypes.TextWithLineRemoved, Id = text.Id });
                    }

                    // handle changed texts
                    foreach (var tp in textObserver.ChangedItems)
                    {
                        if (tp.Value == false) continue; // not changed
                        textObserver.ChangedItems[tp.Key] = false;

                        var msg = Serialization.ToSerializable(tp.Key);
                        SendMulticast((int) MessageIds.TextChange, msg, tp.Key);
                    }
                    foreach (var tp in textObserver.ChangedItemsWithLine)
                    {
                        if (tp.Value == false) continue; // not changed
                        textObserver.ChangedItemsWithLine[tp.Key] = false;

                        var msg = Serialization.ToSerializable(tp.Key);
                        SendMulticast((int)MessageIds.TextWithLineChange, msg, tp.Key);
                    }
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }

                // A pass that failed waits too, so repeated failures do not loop without pausing.
                idleEvent.WaitOne(updateInterval);
            }
        }
    }

    
    /// <summary>
    /// Compare a matrix and a changed matrix creating a flag marking changes.
    /// Create am array of floats to be transferred taking the origin
    /// flags into account
    /// </summary>
    public static class MatrixCompression
    {
        /// <summary>
        /// Sets a flag to high state
        /// </summary>
        /// <param name="b">The attribute holding the flags</param>
        /// <param name="bitNumber">Flag position (0-15)</param>
        private static void SetBitHigh(ref ushort b, int bitNumber)
        {
            b |= (ushort)(1 << bitNumber);
        }

        /// <summary>
        /// Is given flag high (true) or low (false)
        /// </summary>
        /// <param name="b">The value holding all flags</param>
        /// <param name="bitNumber">The flag number (0-15)</param>
        /// <returns>True if flag is high</returns>
        private static bool IsBitHigh(ushort b, int bitNumber)
        {
            // Bit 15 stays positive because the test is done on int, not ushort.
            return (b & (1 << bitNumber)) > 0;
        }

        /// <summary>
        /// Compares two matrices, if a field has changed the corresponding flag is set HIGH (enabled).
        /// </summary>
        /// <param name="org">The original matrix</param>
        /// <param name="matrix">The changed matrix</param>
        /// <returns></returns>
        public static ushort GetChangeFlags(Matrix4x4 org, Matrix4x4 matrix)
        {
            // Uses exact float comparison, so any change, however small, sets the bit; NaN always
            // counts as changed.
            ushort r = 0;

            if (org.M11 != matrix.M11) SetBitHigh(ref r, 0);
            if (org.M12 != matrix.M12) SetBitHigh(ref r, 1);
            if (org.M13 != matrix.M13) SetBitHigh(ref r, 2);
            if (org.M14 != matrix.M14) SetBitHigh(ref r, 3);
            if (org.M21 != matrix.M21) SetBitHigh(ref r, 4);
            if (org.M22 != matrix.M22) SetBitHigh(ref r, 5);
            if (org.M23 != matrix.M23) SetBitHigh(ref r, 6);
            if (org.M24 != matrix.M24) SetBitHigh(ref r, 7);
            if (org.M31 != matrix.M31) SetBitHigh(ref r, 8);
            if (org.M32 != matrix.M32) SetBitHigh(ref r, 9);
            if (org.M33 != matrix.M33) SetBitHigh(ref r, 10);
            if (org.M34 != matrix.M34) SetBitHigh(ref r, 11);
            if (org.M41 != matrix.M41) SetBitHigh(ref r, 12);
            if (org.M42 != matrix.M42) SetBitHigh(ref r, 13);
            if (org.M43 != matrix.M43) SetBitHigh(ref r, 14);
            if (org.M44 != matrix.M44) SetBitHigh(ref r, 15);

            return r;
        }

        /// <summary>
        /// Create analyzed transform array (as mentioned ordered by bit number)
        /// </summary>
        /// <param name="matrix">The matrix to create array for</param>
        /// <param name="flags">The flags indicating what to extract</param>
        /// <returns>Array containing the changed data</returns>
        public static float[] ToArray(Matrix4x4 matrix, ushort flags)
        {
            // Values are written in ascending bit order; FromArray reads them back in the same
            // order, so both must keep it.
            var l = new List<float>();

            // No flags - return empty
            if (flags == 0) return l.ToArray();

            // add all high flags - place first because might be used by reader (search at beginning)
            if (IsBitHigh(flags, 0)) l.Add(matrix.M11);
            if (IsBitHigh(flags, 1)) l.Add(matrix.M12);
            if (IsBitHigh(flags, 2)) l.Add(matrix.M13);
            if (IsBitHigh(flags, 3)) l.Add(matrix.M14);

            if (IsBitHigh(flags, 4)) l.Add(matrix.M21);
            if (IsBitHigh(flags, 5)) l.Add(matrix.M22);
            if (IsBitHigh(flags, 6)) l.Add(matrix.M23);
            if (IsBitHigh(flags, 7)) l.Add(matrix.M24);

            if (IsBitHigh(flags, 8)) l.Add(matrix.M31);
            if (IsBitHigh(flags, 9)) l.Add(matrix.M32);
            if (IsBitHigh(flags, 10)) l.Add(matrix.M33);
            if (IsBitHigh(flags, 11)) l.Add(matrix.M34);

            if (IsBitHigh(flags, 12)) l.Add(matrix.M41);
            if (IsBitHigh(flags, 13)) l.Add(matrix.M42);
            if (IsBitHigh(flags, 14)) l.Add(matrix.M43);
            if (IsBitHigh(flags, 15)) l.Add(matrix.M44);

            return l.ToArray();
        }

        /// <summary>
        /// Creates a new matrix containing the values from the given
        /// matrix, apart from the values changed by given array.
        /// </summary>
        /// <param name="matrix">The matrix to take the change on</param>
        /// <param name="change">Array containing the changes (partial reprecentaion)</param>
        /// <param name="flags">The flags indicating what rows are changed</param>
        /// <returns>A new matrix based on given matrix and changes</returns>
        public static Matrix4x4 FromArray(Matrix4x4 matrix, float[] change, ushort flags)
        {
            // The change array must hold exactly one value per set bit, in bit order, or an
            // IndexOutOfRangeException results. E.g. flags 0x7000 needs three values for M41, M42
            // and M43.
            var ret = new Matrix4x4();

            // No flags - return the unchanged matrix
            if (flags == 0) return matrix;

            // indicate at wich position the change needs to be read
            var changePosition = 0;

            // Find place in new matric and insert value

            if (IsBitHigh(flags, 0))
            {
                ret.M11 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M11 = matrix.M11;
            }

            if (IsBitHigh(flags, 1))
            {
                ret.M12 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M12 = matrix.M12;
            }

            if (IsBitHigh(flags, 2))
            {
                ret.M13 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M13 = matrix.M13;
            }

            if (IsBitHigh(flags, 3))
            {
                ret.M14 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M14 = matrix.M14;
            }

            if (IsBitHigh(flags, 4))
            {
                ret.M21 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M21 = matrix.M21;
            }

            if (IsBitHigh(flags, 5))
            {
                ret.M22 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M22 = matrix.M22;
            }

            if (IsBitHigh(flags, 6))
            {
                ret.M23 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M23 = matrix.M23;
            }

            if (IsBitHigh(flags, 7))
            {
                ret.M24 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M24 = matrix.M24;
            }

            if (IsBitHigh(flags, 8))
            {
                ret.M31 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M31 = matrix.M31;
            }

            if (IsBitHigh(flags, 9))
            {
                ret.M32 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M32 = matrix.M32;
            }

            if (IsBitHigh(flags, 10))
            {
                ret.M33 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M33 = matrix.M33;
            }

            if (IsBitHigh(flags, 11))
            {
                ret.M34 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M34 = matrix.M34;
            }

            if (IsBitHigh(flags, 12))
            {
                ret.M41 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M41 = matrix.M41;
            }

            if (IsBitHigh(flags, 13))
            {
                ret.M42 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M42 = matrix.M42;
            }

            if (IsBitHigh(flags, 14))
            {
                ret.M43 = change[changePosition];
                changePosition++;
            }
            else
            {
                ret.M43 = matrix.M43;
            }

            if (IsBitHigh(flags, 15))
            {
                ret.M44 = change[changePosition];
            }
            else
            {
                ret.M44 = matrix.M44;
            }

            return ret;
        }
    }

    public class MessageEventArgs<T> : EventArgs
    {
        public T Message { get; }

        public MessageEventArgs(T message)
        {
            Message = message;
        }
    }
}
