/*
 * Registry of floors keyed by Id that also relays every floor notification to subscribed
 * observers, so scene objects report here and consumers subscribe here. The observer set is
 * immutable and swapped atomically, so each broadcast loop walks a fixed snapshot even if
 * observers subscribe or unsubscribe meanwhile. New subscribers first get Added for every floor
 * already stored.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Floor;

namespace Ralsafen.Rendering.Common
{
    public class FloorProvider : IFloorProvider, IFloorObserver
    {
        private readonly ConcurrentDictionary<uint, IFloor> objects = new ConcurrentDictionary<uint, IFloor>();
        private ImmutableHashSet<IFloorObserver> observers = ImmutableHashSet<IFloorObserver>.Empty;

        private uint nextId;
        /// <summary>
        /// Prefix increment: reads return 1, 2, 3 and so on, and every read consumes a value.
        /// </summary>
        public uint NextId => ++nextId;

        #region IFloorProvider implementation

        public IReadOnlyDictionary<uint, IFloor> Objects => objects;

        public void Subscribe(IFloorObserver observer)
        {
            // The set ignores a second subscription of the same observer, but the replay below
            // still runs again.
            ImmutableInterlocked.Update(ref observers, set => set.Add(observer));

            foreach (var floor in objects.Values)
                observer.Added(floor);
        }

        public void Unsubscribe(IFloorObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Remove(observer));
        }

        #endregion

        #region IFloorObserver implementation

        public void Added(IFloor item)
        {
            // The indexer overwrites any floor already stored under the same Id instead of
            // failing.
            objects[item.Id] = item;
            foreach(var o in observers)
                o.Added(item);
        }

        public void Removed(IFloor item)
        {
            // Observers are notified even when no floor with this Id was stored.
            objects.TryRemove(item.Id, out _);
            foreach (var o in observers)
                o.Removed(item);
        }

        public void Changed(IFloor item)
        {
            foreach (var o in observers)
                o.Changed(item);
        }

        public void SceneCleared()
        {
            objects.Clear();
            foreach (var o in observers)
                o.SceneCleared();
        }

        #endregion
    }
}
