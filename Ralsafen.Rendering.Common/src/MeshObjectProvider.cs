/*
 * Registry of mesh objects keyed by Id that admits only meshes with mesh data whose index count is
 * a multiple of three, and relays their notifications to subscribed observers. Most change
 * notifications are forwarded only for registered Ids, so rejected meshes stay unseen by
 * observers, while TransformChanged filters on visibility instead and Removed forwards
 * unconditionally. New subscribers first receive Added for each stored mesh.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Common
{
    public class MeshObjectProvider : IMeshObjectProvider, IMeshObjectObserver
    {
        private readonly ConcurrentDictionary<uint, IMeshObject> meshObjects = new ConcurrentDictionary<uint, IMeshObject>();
        private ImmutableHashSet<IMeshObjectObserver> observers = ImmutableHashSet<IMeshObjectObserver>.Empty;

        private uint nextId;
        public IReadOnlyDictionary<uint, IMeshObject> Objects => meshObjects;
        /// <summary>
        /// Each read advances the counter; the first read returns 1.
        /// </summary>
        public uint NextId => ++nextId;

        public void SceneCleared()
        {
            meshObjects.Clear();
            foreach (var o in observers)
                o.SceneCleared();
        }

        public void Subscribe(IMeshObjectObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Add(observer));

            foreach (var meshObject in meshObjects.Values)
                observer.Added(meshObject);
        }

        public void Unsubscribe(IMeshObjectObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Remove(observer));
        }
        #region IMeshObjectObserver implementation

        public void Added(IMeshObject meshObject)
        {
            // Indices are read as triangles: 6 indices pass as two triangles, while 7 are dropped
            // silently, with nothing stored and no notification.
            if (meshObject.MeshData == null || meshObject.MeshData.Indices.Count % 3 != 0)
                return;

            meshObjects[meshObject.Id] = meshObject;
            foreach (var o in observers)
                o.Added(meshObject);
        }

        public void Removed(IMeshObject meshObject)
        {
            // Observers hear Removed even for a mesh that was never admitted.
            meshObjects.TryRemove(meshObject.Id, out _);
            foreach (var o in observers)
                o.Removed(meshObject);
        }

        public void VisibleChanged(IMeshObject meshObject)
        {
            // A mesh rejected at Added stays unregistered; fixing its geometry and raising
            // GeometryChanged is ignored here, so Added must be raised again.
            if (!meshObjects.ContainsKey(meshObject.Id))
                return;

            foreach (var o in observers)
                o.VisibleChanged(meshObject);
        }

        public void GeometryChanged(IMeshObject meshObject)
        {
            if (!meshObjects.ContainsKey(meshObject.Id))
                return;

            foreach (var o in observers)
                o.GeometryChanged(meshObject);

        }
        public void TransparencyChanged(IMeshObject meshObject)
        {
            if (!meshObjects.ContainsKey(meshObject.Id))
                return;

            foreach (var o in observers)
                o.TransparencyChanged(meshObject);
        }

        public void ColorChanged(IMeshObject meshObject)
        {
            if (!meshObjects.ContainsKey(meshObject.Id))
                return;

            foreach (var o in observers)
                o.ColorChanged(meshObject);
        }

        public void TextureChanged(IMeshObject meshObject)
        {
            if (!meshObjects.ContainsKey(meshObject.Id))
                return;

            foreach (var o in observers)
                o.TextureChanged(meshObject);
        }
        
        public void SceneLayerChanged(IMeshObject meshObject)
        {
            if (!meshObjects.ContainsKey(meshObject.Id))
                return;

            foreach (var o in observers)
                o.SceneLayerChanged(meshObject);
        }

        public void TransformChanged(IMeshObject meshObject)
        {
            // No registration check here: any visible mesh is forwarded, and transform changes
            // made while hidden are dropped, with nothing replaying them when the mesh is shown
            // again.
            if (!meshObject.Visible)
                return;

            foreach (var o in observers)
                o.TransformChanged(meshObject);
        }

        #endregion
    }
}
