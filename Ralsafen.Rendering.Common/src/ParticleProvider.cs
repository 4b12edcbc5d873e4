/*
 * Registry of particle visualizations keyed by Id that relays additions and removals to subscribed
 * observers. Unlike the other providers here, it handles no change or scene-clear notifications.
 * The observer set is immutable and swapped atomically, so broadcasts walk a fixed snapshot; new
 * subscribers first receive Added for each stored visualization.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using Ralsafen.Rendering.Interfaces.Particles;

namespace Ralsafen.Rendering.Common
{
    public class ParticleProvider : IParticleProvider, IParticleObserver
    {
        private readonly ConcurrentDictionary<uint, IParticleVisualization> objects = new ConcurrentDictionary<uint, IParticleVisualization>();
        private ImmutableHashSet<IParticleObserver> observers = ImmutableHashSet<IParticleObserver>.Empty;

        private uint nextId;
        /// <summary>
        /// Prefix increment: the first read returns 1, and every read consumes a value.
        /// </summary>
        public uint NextId => ++nextId;

        #region IParticleProvider implementation

        public IReadOnlyDictionary<uint, IParticleVisualization> Objects => objects;

        public void Added(IParticleVisualization particles)
        {
            // Overwrites any visualization already stored under the same Id.
            objects[particles.Id] = particles;
            foreach (var o in observers)
            {
                o.Added(particles);
            }
        }

        public void Removed(IParticleVisualization particles)
        {
            // Observers hear Removed even when the Id was not stored.
            objects.TryRemove(particles.Id, out _);
            foreach (var o in observers)
            {
                o.Removed(particles);
            }
        }

        public void Subscribe(IParticleObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Add(observer));

            foreach (var particles in objects.Values)
                observer.Added(particles);
        }

        public void Unsubscribe(IParticleObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Remove(observer));
        }

        #endregion
    }
}
