/*
 * Queues floor additions, removals and changes in thread-safe bags; GraphicsServer's update loop
 * empties them with TryTake on each pass and multicasts each item.
 */
using System.Collections.Concurrent;
using Ralsafen.Rendering.Interfaces.Floor;

namespace Ralsafen.Rendering.Common.Streaming
{
    internal class ServerFloorObserver : IFloorObserver
    {
        public ConcurrentBag<IFloor> AddedItems { get; private set; } = new ConcurrentBag<IFloor>();
        public ConcurrentBag<IFloor> RemovedItems { get; private set; } = new ConcurrentBag<IFloor>();
        public ConcurrentBag<IFloor> ChangedItems { get; private set; } = new ConcurrentBag<IFloor>();

        public void Added(IFloor item)
        {
            AddedItems.Add(item);
        }

        public void Removed(IFloor item)
        {
            RemovedItems.Add(item);
        }

        public void Changed(IFloor item)
        {
            ChangedItems.Add(item);
        }

        /// <summary>
        /// Swaps in fresh bags, dropping pending events from before the clear; the update loop
        /// rereads each property on every TryTake, so it takes from the new bags.
        /// </summary>
        public void SceneCleared()
        {
            AddedItems = new ConcurrentBag<IFloor>();
            RemovedItems = new ConcurrentBag<IFloor>();
            ChangedItems = new ConcurrentBag<IFloor>();
        }
    }
}
