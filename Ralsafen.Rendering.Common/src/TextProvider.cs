/*
 * Keeps two Id-keyed registries, one for plain texts and one for texts with a line, and forwards
 * each text notification to subscribed observers. Only Added, Removed and SceneCleared change the
 * registries; Changed and VisibleChanged pass through without checking registration. A new
 * subscriber first receives Added for every plain text, then for every text with a line.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using Ralsafen.Rendering.Interfaces.Text;

namespace Ralsafen.Rendering.Common
{
    public class TextProvider : ITextProvider, ITextObserver
    {
        private readonly ConcurrentDictionary<uint, IText> textItems = new ConcurrentDictionary<uint, IText>();
        private readonly ConcurrentDictionary<uint, ITextWithLine> textItemsWithLine = new ConcurrentDictionary<uint, ITextWithLine>();
        private ImmutableHashSet<ITextObserver> observers = ImmutableHashSet<ITextObserver>.Empty;

        #region ITextProvider implementation

        public IReadOnlyDictionary<uint, IText> Objects => textItems;
        public IReadOnlyDictionary<uint, ITextWithLine> ObjectsWithLine => textItemsWithLine;

        /// <summary>
        /// The observer set is replaced atomically rather than edited, so broadcasts running
        /// concurrently keep iterating their own snapshot.
        /// </summary>
        public void Subscribe(ITextObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Add(observer));

            foreach (var item in textItems.Values)
                observer.Added(item);

            foreach (var item in textItemsWithLine.Values)
                observer.Added(item);
        }

        public void Unsubscribe(ITextObserver observer)
        {
            ImmutableInterlocked.Update(ref observers, set => set.Remove(observer));
        }

        #endregion ITextProvider

        #region ITextObserver implementation

        #region Single Texts

        /// <summary>
        /// The overload is picked by the argument's compile-time type, which decides which registry
        /// receives it; an existing entry with the same Id is overwritten.
        /// </summary>
        public void Added(IText item)
        {
            textItems[item.Id] = item;
            foreach (var o in observers)
                o.Added(item);

        }

        public void Removed(IText item)
        {
            // Observers are notified even if no text had this Id.
            textItems.TryRemove(item.Id, out _);
            foreach (var o in observers)
                o.Removed(item);
        }

        public void Changed(IText item)
        {
            foreach (var o in observers)
                o.Changed(item);
        }

        public void VisibleChanged(IText item)
        {
            foreach (var o in observers)
                o.VisibleChanged(item);
        }

        #endregion Single Texts

        #region Texts with Line

        /// <summary>
        /// This registry is separate from textItems, so a plain text and a text with a line may
        /// share an Id.
        /// </summary>
        public void Added(ITextWithLine item)
        {
            textItemsWithLine[item.Id] = item;
            foreach (var o in observers)
                o.Added(item);

        }

        public void Removed(ITextWithLine item)
        {
            textItemsWithLine.TryRemove(item.Id, out _);
            foreach (var o in observers)
                o.Removed(item);
        }

        public void Changed(ITextWithLine item)
        {
            foreach (var o in observers)
                o.Changed(item);
        }

        public void VisibleChanged(ITextWithLine item)
        {
            foreach (var o in observers)
                o.VisibleChanged(item);
        }

        #endregion Texts with Line

        /// <summary>
        /// Both registries are emptied before observers are told, so views read during SceneCleared
        /// are already empty.
        /// </summary>
        public void SceneCleared()
        {
            textItems.Clear();
            textItemsWithLine.Clear();
            foreach (var o in observers)
                o.SceneCleared();
        }

        #endregion ITextObserver
    }
}
