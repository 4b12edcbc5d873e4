/*
 * Collects text and text-with-line events into concurrent collections so they can be read and
 * drained elsewhere. Added and removed items pile up in bags, which can hold duplicates. Changes
 * go into dictionaries used as sets, so repeated changes to one item leave a single entry. Changed
 * ignores invisible items, while VisibleChanged always records the item, so hiding an item is
 * still reported. SceneCleared discards everything pending.
 */
using System.Collections.Concurrent;
using Ralsafen.Rendering.Interfaces.Text;

namespace Ralsafen.Rendering.Common.Streaming
{
    class ServerTextObserver : ITextObserver
    {
        /// <summary>
        /// The private setters let SceneCleared swap in fresh bags.
        /// </summary>
        public ConcurrentBag<IText> AddedItems { get; private set; } = new ConcurrentBag<IText>();
        public ConcurrentBag<IText> RemovedItems { get; private set; } = new ConcurrentBag<IText>();
        public ConcurrentDictionary<IText, bool> ChangedItems { get; private set; } = new ConcurrentDictionary<IText, bool>();


        public ConcurrentBag<ITextWithLine> AddedItemsWithLine { get; private set; } = new ConcurrentBag<ITextWithLine>();
        public ConcurrentBag<ITextWithLine> RemovedItemsWithLine { get; private set; } = new ConcurrentBag<ITextWithLine>();
        public ConcurrentDictionary<ITextWithLine, bool> ChangedItemsWithLine { get; private set; } = new ConcurrentDictionary<ITextWithLine, bool>();


        public void Added(IText item)
        {
            AddedItems.Add(item);
        }

        public void Removed(IText item)
        {
            RemovedItems.Add(item);
        }

        public void Changed(IText item)
        {
            if (!item.Visible) return;
            ChangedItems[item] = true;
        }

        public void VisibleChanged(IText item)
        {
            ChangedItems[item] = true;
        }

        public void Added(ITextWithLine item)
        {
            AddedItemsWithLine.Add(item);
        }

        public void Removed(ITextWithLine item)
        {
            RemovedItemsWithLine.Add(item);
        }

        public void Changed(ITextWithLine item)
        {
            if (!item.Visible) return;
            ChangedItemsWithLine[item] = true;
        }
        public void VisibleChanged(ITextWithLine item)
        {
            ChangedItemsWithLine[item] = true;
        }

        public void SceneCleared()
        {
            // The bags are replaced with new instances, while the dictionaries are cleared in
            // place. A reader that still holds an old bag reference keeps that bag's contents.
            AddedItems = new ConcurrentBag<IText>();
            RemovedItems = new ConcurrentBag<IText>();
            ChangedItems.Clear();
            AddedItemsWithLine = new ConcurrentBag<ITextWithLine>();
            RemovedItemsWithLine = new ConcurrentBag<ITextWithLine>();
            ChangedItemsWithLine.Clear();
        }
    }
}
