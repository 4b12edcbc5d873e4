/*
 * Records mesh object events for GraphicsServer's update loop. Additions, removals and all content
 * changes go into bags the loop drains with TryTake; transform changes only set a dirty flag, so
 * several moves between passes yield one matrix update.
 */
using System;
using System.Collections.Concurrent;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Common.Streaming
{
    internal class ServerMeshObjectObserver : IMeshObjectObserver
    {
        public event EventHandler SceneIsCleared;
        /// <summary>
        /// Maps each object to whether its transform changed since the last send; the loop sends
        /// true entries and resets them to false, keeping the key. Hidden objects stay true until
        /// they are visible again.
        /// </summary>
        public ConcurrentDictionary<IMeshObject, bool> TransformedObjects = new ConcurrentDictionary<IMeshObject, bool>();
        public ConcurrentBag<IMeshObject> AddedObjects { get; private set; } = new ConcurrentBag<IMeshObject>();
        public ConcurrentBag<IMeshObject> RemovedObjects { get; private set; } = new ConcurrentBag<IMeshObject>();
        public ConcurrentBag<IMeshObject> ChangedObjects { get; private set; } = new ConcurrentBag<IMeshObject>();

        /// <summary>
        /// Bags are swapped, not emptied; raising SceneIsCleared lets the server reset its
        /// last-sent transforms and tell clients.
        /// </summary>
        public void SceneCleared()
        {
            TransformedObjects.Clear();
            AddedObjects = new ConcurrentBag<IMeshObject>();
            RemovedObjects = new ConcurrentBag<IMeshObject>();
            ChangedObjects = new ConcurrentBag<IMeshObject>();

            OnSceneIsCleared();
        }

        public void Added(IMeshObject meshObject)
        {
            AddedObjects.Add(meshObject);
        }

        public void ColorChanged(IMeshObject meshObject)
        {
            ChangedObjects.Add(meshObject);
        }

        public void GeometryChanged(IMeshObject meshObject)
        {
            ChangedObjects.Add(meshObject);
        }

        public void Removed(IMeshObject meshObject)
        {
            // Dropping the entry stops a pending transform from being sent for an object the
            // clients are told to remove.
            TransformedObjects.TryRemove(meshObject, out _);
            RemovedObjects.Add(meshObject);
        }

        public void TransformChanged(IMeshObject meshObject)
        {
            TransformedObjects[meshObject] = true;
        }

        public void TransparencyChanged(IMeshObject meshObject)
        {
            ChangedObjects.Add(meshObject);
        }

        public void VisibleChanged(IMeshObject meshObject)
        {
            ChangedObjects.Add(meshObject);
        }

        public void TextureChanged(IMeshObject meshObject)
        {
            ChangedObjects.Add(meshObject);
        }

        public void SceneLayerChanged(IMeshObject meshObject)
        {
            ChangedObjects.Add(meshObject);
        }

        protected virtual void OnSceneIsCleared()
        {
            SceneIsCleared?.Invoke(this, EventArgs.Empty);
        }
    }
}
