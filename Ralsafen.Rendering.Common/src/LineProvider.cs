/*
 * Keeps four Id-keyed registries, one each for lines, polylines, line lists and multi-polyline
 * lists, and forwards every line notification to the subscribed observers. Only Added, Removed and
 * SceneCleared change the registries; Changed, TransformChanged, VisibleChanged, PolyLineChanged
 * and PositionListChanged are forwarded as they come, without checking that the item is
 * registered. Because each kind has its own dictionary, the same Id may be used by a line and a
 * polyline at once. The observer set is immutable and replaced atomically, so each broadcast walks
 * a fixed snapshot.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using Ralsafen.Rendering.Interfaces.Lines;

namespace Ralsafen.Rendering.Common
{
    public class LineProvider : ILineProvider, ILineObserver
    {
        private readonly ConcurrentDictionary<uint, ILine> lines = new ConcurrentDictionary<uint, ILine>();
        private readonly ConcurrentDictionary<uint, IPolyLine> polyLines = new ConcurrentDictionary<uint, IPolyLine>();
        private readonly ConcurrentDictionary<uint, ILineList> multiLines = new ConcurrentDictionary<uint, ILineList>();
        private readonly ConcurrentDictionary<uint, IMultiPolyLineList> multiPolyLines = new ConcurrentDictionary<uint, IMultiPolyLineList>();
        private ImmutableHashSet<ILineObserver> observers = ImmutableHashSet<ILineObserver>.Empty;

        #region ILineProvider

        /// <summary>
        /// Live read-only views of the dictionaries: later additions and removals show through
        /// them.
        /// </summary>
        public IReadOnlyDictionary<uint, ILine> Lines => lines;

        public IReadOnlyDictionary<uint, IPolyLine> PolyLines => polyLines;

        public IReadOnlyDictionary<uint, ILineList> MultiLines => multiLines;

        public IReadOnlyDictionary<uint, IMultiPolyLineList> MultiPolyLines => multiPolyLines;

        /// <summary>
        /// After joining, the observer gets Added for every stored item, in the order lines,
        /// polylines, line lists, multi-polyline lists. An item added by another thread between the
        /// set update and the replay can reach the new observer twice, once by broadcast and once
        /// by replay.
        /// </summary>
        public void Subscribe(ILineObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Add(observer));

            foreach (var line in lines.Values)
                observer.Added(line);

            foreach (var line in polyLines.Values)
                observer.Added(line);

            foreach (var line in multiLines.Values)
                observer.Added(line);

            foreach (var line in multiPolyLines.Values)
                observer.Added(line);
        }

        public void Unsubscribe(ILineObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Remove(observer));
        }

        #endregion ILineProvider

        #region ILineObserver

        /// <summary>
        /// Overloads are chosen by the argument's compile-time type, so the registry an item lands
        /// in depends on how the caller's variable is typed. The indexer overwrites an entry with
        /// the same Id.
        /// </summary>
        public void Added(ILine line)
        {
            lines[line.Id] = line;
            foreach (var o in observers)
                o.Added(line);
        }

        public void Removed(ILine line)
        {
            // TryRemove's result is ignored, so observers hear Removed even for an unknown Id.
            lines.TryRemove(line.Id, out _);
            foreach (var o in observers)
                o.Removed(line);
        }

        /// <summary>
        /// The registry is left untouched: the entry keeps whatever object was stored under this Id
        /// at Added.
        /// </summary>
        public void Changed(ILine line)
        {
            foreach (var o in observers)
                o.Changed(line);
        }

        public void TransformChanged(ILine line)
        {
            foreach (var o in observers)
                o.TransformChanged(line);
        }

        public void VisibleChanged(ILine line)
        {
            foreach (var o in observers)
                o.VisibleChanged(line);
        }

        public void Added(IPolyLine line)
        {
            polyLines[line.Id] = line;
            foreach (var o in observers)
                o.Added(line);
        }

        public void Removed(IPolyLine line)
        {
            polyLines.TryRemove(line.Id, out _);
            foreach (var o in observers)
                o.Removed(line);
        }

        public void Changed(IPolyLine line)
        {
            foreach (var o in observers)
                o.Changed(line);
        }

        public void PolyLineChanged(IPolyLine line)
        {
            foreach (var o in observers)
                o.PolyLineChanged(line);
        }

        public void VisibleChanged(IPolyLine line)
        {
            foreach (var o in observers)
                o.VisibleChanged(line);
        }

        public void Added(ILineList lineList)
        {
            multiLines[lineList.Id] = lineList;
            foreach (var o in observers)
                o.Added(lineList);
        }

        public void Removed(ILineList lineList)
        {
            multiLines.TryRemove(lineList.Id, out _);
            foreach (var o in observers)
                o.Removed(lineList);
        }

        public void Changed(ILineList lineList)
        {
            foreach (var o in observers)
                o.Changed(lineList);
        }

        public void PositionListChanged(ILineList lineList)
        {
            foreach (var o in observers)
                o.PositionListChanged(lineList);
        }

        public void Added(IMultiPolyLineList lineList)
        {
            multiPolyLines[lineList.Id] = lineList;
            foreach (var o in observers)
                o.Added(lineList);
        }

        public void Removed(IMultiPolyLineList lineList)
        {
            multiPolyLines.TryRemove(lineList.Id, out _);
            foreach (var o in observers)
                o.Removed(lineList);
        }

        public void Changed(IMultiPolyLineList lineList)
        {
            foreach (var o in observers)
                o.Changed(lineList);
        }

        public void PositionListChanged(IMultiPolyLineList lineList)
        {
            foreach (var o in observers)
                o.PositionListChanged(lineList);
        }

        /// <summary>
        /// All four registries are emptied before observers are told, so an observer that reads
        /// Lines or the other views during SceneCleared finds them empty.
        /// </summary>
        public void SceneCleared()
        {
            lines.Clear();
            polyLines.Clear();
            multiLines.Clear();
            multiPolyLines.Clear();
            foreach (var o in observers)
                o.SceneCleared();
        }

        #endregion ILineObserver
    }
}
