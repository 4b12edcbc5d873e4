/*
 * Keeps a client-side copy of a streamed 3D scene received over a web socket and reports its
 * changes to the mesh object, floor, text and texture observers. Incoming bytes pass through the
 * message hub to one handler per message id. Mesh object adds, removes, updates and transforms are
 * queued, then replayed to the observer by UpdatePendingChanges, either on the background loop or
 * when the host calls it. Floors, texts and late geometry or texture changes reach the observers
 * straight from the handlers. A new mesh object is held back until both its mesh data and its
 * texture are present, each fetched by one request that the matching data message clears.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Common.Streaming.Messages;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Floor;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Streaming;
using Ralsafen.Rendering.Interfaces.Text;
using Ralsafen.Rendering.Interfaces.Texture;

namespace Ralsafen.Rendering.Common.Streaming
{
   public sealed class GraphicsClient
   {
       /// <summary>
       /// Cache of received meshes keyed by mesh id; a scene clear leaves it intact, so objects
       /// added afterwards reuse meshes without a new request.
       /// </summary>
       private readonly ConcurrentDictionary<uint, MeshData> meshes = new ConcurrentDictionary<uint, MeshData>();
        /// <summary>
        /// Keyed by mesh object id and filled on the first add, so it also holds objects still
        /// waiting for mesh data or a texture.
        /// </summary>
        private readonly ConcurrentDictionary<uint, SerializableMeshObject> meshObjects = new ConcurrentDictionary<uint, SerializableMeshObject>();
        private readonly ConcurrentDictionary<uint, SerializableFloor> floors = new ConcurrentDictionary<uint, SerializableFloor>();
        private readonly ConcurrentDictionary<uint, SerializableText> texts = new ConcurrentDictionary<uint, SerializableText>();
        private readonly ConcurrentDictionary<uint, SerializableTextWithLine> textsWithLine = new ConcurrentDictionary<uint, SerializableTextWithLine>();
        /// <summary>
        /// The four pending collections are not readonly because a scene clear replaces them with
        /// empty ones. Bags give no order within one kind of change; the transform queue is FIFO.
        /// </summary>
        private ConcurrentBag<SerializableMeshObject> pendingAdds = new ConcurrentBag<SerializableMeshObject>();
        private ConcurrentBag<SerializableMeshObject> pendingRemoves = new ConcurrentBag<SerializableMeshObject>();
        private ConcurrentBag<SerializableMeshObject> pendingUpdates = new ConcurrentBag<SerializableMeshObject>();
        private ConcurrentQueue<TransformMessage> pendingTransforms = new ConcurrentQueue<TransformMessage>();
        /// <summary>
        /// Keyed by mesh object id. It holds new objects whose MeshData is still null, and shown
        /// objects whose MeshId changed while MeshData still holds the old mesh; HandleMeshData
        /// tells the two apart by that field.
        /// </summary>
        private readonly ConcurrentDictionary<uint, SerializableMeshObject> missingMeshData = new ConcurrentDictionary<uint, SerializableMeshObject>();
        /// <summary>
        /// Keyed by mesh object id: new objects held back until their texture arrives.
        /// </summary>
        private readonly ConcurrentDictionary<uint, SerializableMeshObject> missingTexture = new ConcurrentDictionary<uint, SerializableMeshObject>();
        /// <summary>
        /// Keyed by mesh object id: objects that changed to a texture the client does not hold yet;
        /// they get TextureChanged once it has arrived.
        /// </summary>
        private readonly ConcurrentDictionary<uint, SerializableMeshObject> textureChanges = new ConcurrentDictionary<uint, SerializableMeshObject>();
        /// <summary>
        /// Ids with a request in flight; an entry blocks a second request for the same id and is
        /// removed when the data message arrives.
        /// </summary>
        private readonly ConcurrentDictionary<uint, DateTime> requestedMeshData = new ConcurrentDictionary<uint, DateTime>();
        private readonly ConcurrentDictionary<int, DateTime> requestedTextures = new ConcurrentDictionary<int, DateTime>();
        private readonly MessageHub messageHub = new MessageHub();
        private readonly IMeshObjectObserver meshObjectObserver;
        private readonly IFloorObserver floorObserver;
        private readonly ITextObserver textObserver;
        private readonly ITextureManager textureManager;
        /// <summary>
        /// Checked by UpdateLoop on each pass; setting it ends the background thread.
        /// </summary>
        private bool disposed;
        private readonly IWebSocket webSocket;

        /// <summary>
        /// Set before ServerInfoReceived is raised, so handlers of that event can read it.
        /// </summary>
        public IServerInfo ServerInfo { get; private set; }

        public event EventHandler<MessageEventArgs<IServerInfo>> ServerInfoReceived;
        public event EventHandler<EventArgs> SceneClearedReceived;

        public GraphicsClient(
        IMeshObjectObserver meshObjectObserver,
        ITextObserver textObserver,
        IFloorObserver floorObserver,
        ITextureManager textureManager,
        IWebSocket webSocket,
        bool createUpdateThread = true)
        {
            // Every collaborator is required; a null argument throws before any handler or thread
            // is set up.
            this.meshObjectObserver = meshObjectObserver ?? throw new ArgumentNullException(nameof(meshObjectObserver));
            this.floorObserver = floorObserver ?? throw new ArgumentNullException(nameof(floorObserver));
            this.textObserver = textObserver ?? throw new ArgumentNullException(nameof(textObserver));
            this.textureManager = textureManager ?? throw new ArgumentNullException(nameof(textureManager));
            this.webSocket = webSocket ?? throw new ArgumentNullException(nameof(webSocket));

            // Types and handlers are registered before the socket gets its byte handler, so the
            // first message already finds its handler.
            Serialization.RegisterTypesInProtoBuf();
            RegisterMessages();

                webSocket.SetBytesReceivedHandler(HandleBytesReceived);

                // With false, no thread is started and the host must call UpdatePendingChanges
                // itself, or queued mesh object changes never reach the observer.
                if (createUpdateThread)
                {
                    var thread = new Thread(UpdateLoop) { IsBackground = true };
                    thread.Start();
                }
            }

        /// <summary>
        /// Raw frames are passed to the hub, which looks up the handler by message id; an empty
        /// sender string is passed.
        /// </summary>
        private void HandleBytesReceived(byte[] bytes)
        {
            messageHub.HandleBytesReceived(bytes, "");
        }

      /// <summary>
      /// AddFloor and FloorChange share one handler, as do the two text pairs, because those
      /// handlers add or update depending on whether the id is known.
      /// </summary>
      private void RegisterMessages()
      {
            messageHub.RegisterMessageHandler<NotifyMessage>((int)MessageIds.Notify, HandleNotifyMessage);
            messageHub.RegisterMessageHandler<uint>((int)MessageIds.Ping, HandleKeepAlive);
            messageHub.RegisterMessageHandler<SerializableMeshObject>((int)MessageIds.AddMesh, HandleAddMeshObject);
            messageHub.RegisterMessageHandler<SerializableMeshObject>((int)MessageIds.MeshChange, HandleUpdatedMeshObject);

            messageHub.RegisterMessageHandler<SerializableMeshData>((int)MessageIds.MeshData, HandleMeshData);
            messageHub.RegisterMessageHandler<TransformMessage>((int)MessageIds.Matrix, HandleTransformChanged);
            messageHub.RegisterMessageHandler<SerializableFloor>((int)MessageIds.AddFloor, HandleFloor);
            messageHub.RegisterMessageHandler<SerializableFloor>((int)MessageIds.FloorChange, HandleFloor);
            messageHub.RegisterMessageHandler<SerializableText>((int)MessageIds.AddText, HandleText);
            messageHub.RegisterMessageHandler<SerializableText>((int)MessageIds.TextChange, HandleText);
            messageHub.RegisterMessageHandler<SerializableTextWithLine>((int)MessageIds.AddTextWithLine, HandleText);
            messageHub.RegisterMessageHandler<SerializableTextWithLine>((int)MessageIds.TextWithLineChange, HandleText);
            messageHub.RegisterMessageHandler<SerializableTexture>((int)MessageIds.TextureData, HandleTexture);
            messageHub.RegisterMessageHandler<ServerInfo>((int)MessageIds.ServerInfo, HandleServerInfoMessage);
        }

        /// <summary>
        /// After this the update loop exits at its next pass, and the socket is closed.
        /// </summary>
        public void Dispose()
        {
         disposed = true;
            webSocket.Close();
        }

        
        public void RequestScene()
        {
         SendMessage((int)MessageIds.Request, new RequestMessage {Type = RequestTypes.Scene});
         }

        public void RequestServerInfo()
        {
            SendMessage((int)MessageIds.Request, new RequestMessage { Type = RequestTypes.ServerInfo });
        }

        /// <summary>
        /// The message id and payload are serialized together into one frame and sent on the
        /// socket.
        /// </summary>
        private void SendMessage(int id, object msg)
      {
            var data = MessageHub.Serialize(id, msg);
            webSocket.Send(data);
      }

      /// <summary>
      /// A negative texture id means the object has no texture to wait for.
      /// </summary>
      private bool TextureMissing(int id) => id >= 0 && textureManager.GetTexture(id) == null;

      /// <summary>
      /// The request is recorded before it goes out, and sent once until the texture arrives.
      /// </summary>
      private void RequestTexture(int id)
      {
            // TryAdd fails while an earlier request for this id is still outstanding, so nothing
            // is sent twice. Callers reach this only after TextureMissing, so id is never negative
            // when converted to uint.
            if (!requestedTextures.TryAdd(id, DateTime.Now)) return;
            SendMessage((int)MessageIds.Request, new RequestMessage { Type = RequestTypes.Texture, Id = Convert.ToUInt32(id) });
        }

        private void RequestMeshData(uint id)
        {
            // As with textures, an outstanding request for this mesh id suppresses a second one.
            if (!requestedMeshData.TryAdd(id, DateTime.Now)) return;
            SendMessage((int)MessageIds.Request, new RequestMessage { Type = RequestTypes.SingleMesh, Id = id });
        }

        private void UpdateLoop()
        {
            while (!disposed)
            {
                // A 1 ms sleep between passes keeps the loop from spinning on empty queues.
                Thread.Sleep(1);
                UpdatePendingChanges();
            }
        }

        /// <summary>
        /// Work is replayed in a fixed order: adds, removes, updates, transforms. Each collection
        /// is drained until empty; items queued during a drain are handled in the same call.
        /// </summary>
        public void UpdatePendingChanges()
        {
            while (pendingAdds.TryTake(out SerializableMeshObject mo))
            {
                meshObjectObserver.Added(mo);
            }

            while (pendingRemoves.TryTake(out SerializableMeshObject mo))
            {
                meshObjectObserver.Removed(mo);
            }

            while (pendingUpdates.TryTake(out SerializableMeshObject mo))
            {
                UpdateMeshObject(mo);
            }

            while (pendingTransforms.TryDequeue(out TransformMessage msg))
            {
                UpdateTransforms(msg);
            }
        }

        private void UpdateTransforms(TransformMessage msg)
        {
            // Transforms for ids not in meshObjects are skipped.
            foreach (var idTransform in msg.Transforms)
            {
               if (meshObjects.TryGetValue(idTransform.Id, out SerializableMeshObject mo))
               {
                     // The new matrix is built from the stored transformation, the sent values and
                     // the flags, then written back before the observer is told.
                     var mat = MatrixCompression.FromArray(mo.Transformation, idTransform.Transform, idTransform.Flags);
                     mo.Transformation = mat;
                     meshObjectObserver.TransformChanged(mo);
               }
            }
        }

        /// <summary>
        /// The update is compared field by field with the stored object, which is changed in place,
        /// and an observer event is raised only for fields that differ. An update for an unknown id
        /// is dropped.
        /// </summary>
        private void UpdateMeshObject(SerializableMeshObject update)
        {
            if (meshObjects.TryGetValue(update.Id, out SerializableMeshObject mo))
            {
                if (mo.Visible != update.Visible)
                {
                    mo.Visible = update.Visible;
                    meshObjectObserver.VisibleChanged(mo);
                }
                if (mo.TextureId != update.TextureId)
                {
                    mo.TextureId = update.TextureId;
                    // A texture the client does not hold is fetched first; HandleTexture raises
                    // TextureChanged once it has arrived.
                    if (TextureMissing(mo.TextureId))
                    {
                        textureChanges[mo.Id] = mo;
                        RequestTexture(mo.TextureId);
                    }
                    else
                    {
                        meshObjectObserver.TextureChanged(mo);
                    }
                }
                // For example, 0x80FF0000 to 0xFFFF0000 changes alpha from 128 to 255 and raises
                // ColorChanged and TransparencyChanged; 0xFFFF0000 to 0xFF00FF00 raises only
                // ColorChanged.
                if (mo.ColorArgb != update.ColorArgb)
                {
                    var newColor = Color.FromArgb(update.ColorArgb);
                    var oldColor = Color.FromArgb(mo.ColorArgb);
                    mo.ColorArgb = update.ColorArgb;
                    meshObjectObserver.ColorChanged(mo);

                    if (newColor.A != oldColor.A)
                    {
                        meshObjectObserver.TransparencyChanged(mo);
                    }
                }
                // If the new mesh is not cached, the object keeps its old MeshData and waits in
                // missingMeshData; HandleMeshData then raises GeometryChanged.
                if (mo.MeshId != update.MeshId)
                {
                    mo.MeshId = update.MeshId;
                    if (meshes.TryGetValue(update.MeshId, out MeshData mesh))
                    {
                        mo.MeshData = mesh;
                        meshObjectObserver.GeometryChanged(mo);
                    }
                    else
                    {
                        missingMeshData[mo.Id] = mo;
                        RequestMeshData(update.MeshId);
                    }
                }
                if (mo.SceneLayer != update.SceneLayer)
                {
                    mo.SceneLayer = update.SceneLayer;
                    meshObjectObserver.SceneLayerChanged(mo);
                }
            }
        }

        /// <summary>
        /// The payload is stored as received, replacing any earlier server info.
        /// </summary>
        private void HandleServerInfoMessage(IServerInfo msg, string sender)
      {
         ServerInfo = msg;
            OnServerInfoMessageReceived(new MessageEventArgs<IServerInfo>(msg));
      }

      private void OnServerInfoMessageReceived(MessageEventArgs<IServerInfo> e)
      {
         // Exceptions from subscribers are logged here so they do not reach the message hub.
         try
         {
            ServerInfoReceived?.Invoke(this, e);
         }
         catch (Exception ex)
         {
            Log.Exception(ex);
         }
      }

      private void OnSceneClearedReceived(EventArgs e)
      {
          // As with server info, subscriber exceptions are logged and swallowed.
          try
          {
              SceneClearedReceived?.Invoke(this, e);
          }
          catch (Exception ex)
          {
              Log.Exception(ex);
          }
      }

      private void HandleTexture(SerializableTexture msg, string sender)
      {
            // The request record is cleared first, so a later miss can request the id again; a
            // texture the manager already holds is then ignored.
            requestedTextures.TryRemove(msg.Id, out _);
            if (textureManager.GetTexture(msg.Id) != null)
                return;

            textureManager.AddTexture(msg);
            
            // The list is built before removing entries, so the dictionary is not changed while it
            // is enumerated.
            var waitingFor = missingTexture.Values.Where(
                mo => mo.TextureId == msg.Id).ToList();

            // An object still waiting for mesh data is left to HandleMeshData, which queues it
            // once the mesh arrives.
            foreach (var mo in waitingFor) {
               missingTexture.TryRemove(mo.Id, out SerializableMeshObject _);
               if (!missingMeshData.ContainsKey(mo.Id)) {
                  // An object that found its mesh held waited for the texture alone, without
                  // MeshData.
                  mo.MeshData = meshes[mo.MeshId];
                  pendingAdds.Add(mo);
               }
            }

            // Objects already shown that switched to this texture are told directly here, not
            // through the pending queues.
            foreach (var mo in textureChanges.Values.Where(mo => mo.TextureId == msg.Id).ToList())
            {
                textureChanges.TryRemove(mo.Id, out SerializableMeshObject _);
                meshObjectObserver.TextureChanged(mo);
            }
        }

        /// <summary>
        /// Mesh data is turned into a cached MeshData. Held-back new objects are queued for adding,
        /// and shown objects waiting for a changed mesh get GeometryChanged.
        /// </summary>
        private void HandleMeshData(SerializableMeshData msg, string sender)
        {
            try
            {
                // A mesh id that is already cached is ignored after its request record is cleared.
                requestedMeshData.TryRemove(msg.Id, out _);
                if (meshes.ContainsKey(msg.Id))
                    return;

                var mesh = new MeshData(msg.Positions, msg.Normals, msg.Indices, msg.TextureCoordinates, msg.Id);
                meshes[msg.Id] = mesh;

                // MeshData == null marks objects from HandleAddMeshObject that have never been
                // shown.
                var waitingFor = missingMeshData.Values.Where(
                    mo => mo.MeshData == null && mo.MeshId == msg.Id).ToList();

                foreach (var mo in waitingFor)
                {
                    mo.MeshData = mesh;
                   missingMeshData.TryRemove(mo.Id, out SerializableMeshObject _);
                    // An object still waiting for its texture stays out of pendingAdds;
                    // HandleTexture adds it later.
                    if (!missingTexture.ContainsKey(mo.Id))
                    {
                        pendingAdds.Add(mo);
                    }
                }

                // These are shown objects whose MeshId changed to this mesh while MeshData still
                // points to the old one.
                var needsUpdate = missingMeshData.Values.Where(
                    mo => mo.MeshData != null && mo.MeshData.Id != mo.MeshId && mo.MeshId == msg.Id).ToList();

                foreach (var mo in needsUpdate)
                {
                    missingMeshData.TryRemove(mo.Id, out SerializableMeshObject _);
                    mo.MeshData = mesh;
                    meshObjectObserver.GeometryChanged(mo);
                }
            }
            catch (Exception exc)
            {
                // Any failure while building or assigning the mesh is written to the console and
                // the message is dropped.
                Console.WriteLine(exc);
            }
        }

        private void HandleAddMeshObject(SerializableMeshObject msg, String sender)
        {
            // Stored before the checks, so updates and transforms can find the object even while
            // it is held back. A known id keeps the instance the observer holds or will get, as
            // floors and texts do, and a repeated add is applied to it as a change.
            if (!meshObjects.TryAdd(msg.Id, msg))
            {
                // The repeated add goes through the update path, so only fields that differ raise
                // events on the stored instance.
                pendingUpdates.Add(msg);
                return;
            }

            // Missing pieces are recorded under the object id so the data handlers can find the
            // object once the piece arrives.
            var meshMissing = !meshes.ContainsKey(msg.MeshId);
            if (meshMissing)
                missingMeshData[msg.Id] = msg;

            var textureMissing = TextureMissing(msg.TextureId);
            if (textureMissing)
                missingTexture[msg.Id] = msg;

            // The requests go out once all that is missing is recorded, since an answer can
            // arrive before Send returns.
            if (meshMissing) RequestMeshData(msg.MeshId);
            if (textureMissing) RequestTexture(msg.TextureId);

            // With both pieces present, the object gets its cached mesh and is queued for the
            // observer at once.
            if (!meshMissing && !textureMissing)
            {
                msg.MeshData = meshes[msg.MeshId];
                pendingAdds.Add(msg);
            }
        }

        /// <summary>
        /// Changes are applied later on the update pass, in UpdateMeshObject.
        /// </summary>
        private void HandleUpdatedMeshObject(SerializableMeshObject msg, string sender)
        {
            pendingUpdates.Add(msg);
        }

        private void HandleNotifyMessage(NotifyMessage msg, String sender)
        {
            // Removal notices for unknown ids are ignored.
            switch (msg.Type)
            {
                case NotificationTypes.MeshObjectRemoved:
                    if (meshObjects.TryRemove(msg.Id, out SerializableMeshObject mo))
                    {
                         // The removal goes through the pending queue, in the same pass order as
                         // adds, so the observer gets it after any queued add.
                         pendingRemoves.Add(mo);
                        // Remove mesh data if waiting for to avoid creating a new mesh object later on
                        missingMeshData.TryRemove(msg.Id, out SerializableMeshObject _);
                        // Dropping the texture waits too keeps a late texture from re-adding a
                        // removed object or raising TextureChanged on it.
                        missingTexture.TryRemove(msg.Id, out SerializableMeshObject _);
                        textureChanges.TryRemove(msg.Id, out SerializableMeshObject _);
                    }
                    break;
                case NotificationTypes.FloorRemoved:
                    if (floors.TryRemove(msg.Id, out SerializableFloor fl))
                    {
                        floorObserver.Removed(fl);
                    }
                    break;
                case NotificationTypes.TextRemoved:
                    if (texts.TryRemove(msg.Id, out SerializableText txt))
                    {
                        textObserver.Removed(txt);
                    }
                    break;
                case NotificationTypes.TextWithLineRemoved:
                    if (textsWithLine.TryRemove(msg.Id, out SerializableTextWithLine txtwl))
                    {
                        textObserver.Removed(txtwl);
                    }
                    break;
                case NotificationTypes.SceneCleared:
                    // Swapping in new collections drops queued work without racing the update
                    // loop's TryTake. requestedMeshData and meshes are kept, so later objects
                    // reuse cached meshes; floors and texts go with the observers' scene, so the
                    // same ids are added again afterwards.
                    pendingRemoves = new ConcurrentBag<SerializableMeshObject>();
                    pendingAdds = new ConcurrentBag<SerializableMeshObject>();
                    pendingUpdates = new ConcurrentBag<SerializableMeshObject>();
                    pendingTransforms = new ConcurrentQueue<TransformMessage>();
                    missingMeshData.Clear();
                    missingTexture.Clear();
                    textureChanges.Clear();
                    meshObjects.Clear();
                    floors.Clear();
                    texts.Clear();
                    textsWithLine.Clear();

                    // Observers are told only after the client state is reset, then the
                    // SceneClearedReceived event follows.
                    meshObjectObserver.SceneCleared();
                    floorObserver.SceneCleared();
                    textObserver.SceneCleared();
                    OnSceneClearedReceived(new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// Transforms are queued so they are applied in arrival order on the update pass.
        /// </summary>
        private void HandleTransformChanged(TransformMessage msg, String sender)
        {
            pendingTransforms.Enqueue(msg);
        }

      private void HandleFloor(SerializableFloor msg, string sender)
      {
            // A bitmap-mode floor without bitmap bytes is dropped, whether it is an add or a
            // change.
            if (msg.Mode == FloorMode.TextureFromBitmap)
                if (msg.BitmapArray == null || msg.BitmapArray.Length == 0)
                {
                    Console.WriteLine("Received floor with mode TextureFromBitmap but no bitmap data!");
                    return;
                }

            if (!floors.ContainsKey(msg.Id))
            {
                floors[msg.Id] = msg;
                floorObserver.Added(msg);
            }
            else
            {
                // The stored instance is updated in place, so the observer keeps the object it got
                // on Added.
                var floor = floors[msg.Id];
                floor.ColorArgb = msg.ColorArgb;
                floor.BitmapArray = msg.BitmapArray;
                floor.BoundsVisible = msg.BoundsVisible;
                floor.Mode = msg.Mode;
                floor.Position = msg.Position;
                floor.Size = msg.Size;
                floor.Text = msg.Text;
                floor.TextureTiling = msg.TextureTiling;
                floor.Visible = msg.Visible;
                floor.Yaw = msg.Yaw;
                floorObserver.Changed(floor);
            }
      }

      private void HandleText(SerializableText msg, string sender)
      {
         // The first message for an id adds the text; later ones copy fields onto the stored
         // instance and raise Changed.
         if (!texts.ContainsKey(msg.Id))
         {
            texts[msg.Id] = msg;
            textObserver.Added(msg);
         }
         else
         {
            var text = texts[msg.Id];
            text.ColorArgb = msg.ColorArgb;
            text.BackColorArgb = msg.BackColorArgb;
            text.TextHeight = msg.TextHeight;
            text.Text = msg.Text;
            text.Visible = msg.Visible;
            text.Transformation = msg.Transformation;
            text.FontFamilyName = msg.FontFamilyName;
            text.SceneLayer = msg.SceneLayer;
            textObserver.Changed(text);
         }

      }

      /// <summary>
      /// Same add-or-update rule as the plain text overload, for texts with a line, kept in their
      /// own dictionary.
      /// </summary>
      private void HandleText(SerializableTextWithLine msg, string sender)
      {
         if (!textsWithLine.ContainsKey(msg.Id))
         {
            textsWithLine[msg.Id] = msg;
            textObserver.Added(msg);
         }
         else
         {
            var text = textsWithLine[msg.Id];
            text.ColorArgb = msg.ColorArgb;
            text.TextHeight = msg.TextHeight;
            text.Text = msg.Text;
            text.Visible = msg.Visible;
            text.Transformation = msg.Transformation;
            text.ArrowEnd = msg.ArrowEnd;
            text.ArrowStart = msg.ArrowStart;
            text.Start = msg.Start;
            text.End = msg.End;
            text.Length = msg.Length;
            text.SceneLayer = msg.SceneLayer;
            textObserver.Changed(text);
         }
      }

      /// <summary>
      /// Ping messages are accepted and ignored.
      /// </summary>
      private void HandleKeepAlive(uint msg, string sender)
        {
        }
   }
}
