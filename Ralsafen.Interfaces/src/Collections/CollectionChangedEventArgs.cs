/*
 * Carries the items involved in a collection change as an event payload. Both constructors store a
 * new array, so Items does not follow later changes to the caller's sequence. Each subclass only
 * fixes the item type for one kind of collection and forwards to these constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsafen.Interfaces.Collections
{
    public class CollectionChangedEventArgs<T> : EventArgs
    {
        public readonly IReadOnlyCollection<T> Items;

        public CollectionChangedEventArgs(T item)
        {
            // A single item becomes a one-element array, even when the item is null.
            this.Items = new[] { item };
        }

        public CollectionChangedEventArgs(IEnumerable<T> items)
        {
            // ToArray takes a snapshot of the sequence. A null sequence throws
            // ArgumentNullException, and an empty one gives zero Items.
            this.Items = items.ToArray();
        }
    }

    /// <summary>
    /// The subclasses add no members. Their named types let an event signature state the item type
    /// without spelling out the generic.
    /// </summary>
    public class MotorCollectionChangedEventArgs : CollectionChangedEventArgs<IElectricMotor>
    {
        public MotorCollectionChangedEventArgs(IElectricMotor item) : base(item)
        {
        }

        public MotorCollectionChangedEventArgs(IEnumerable<IElectricMotor> items) : base(items)
        {
        }
    }

    public class LoadCollectionChangedEventArgs : CollectionChangedEventArgs<ILoad>
    {
        public LoadCollectionChangedEventArgs(ILoad item) : base(item)
        {
        }

        public LoadCollectionChangedEventArgs(IEnumerable<ILoad> items) : base(items)
        {
        }
    }

    public class AssemblyCollectionChangedEventArgs : CollectionChangedEventArgs<IAssembly>
    {
        public AssemblyCollectionChangedEventArgs(IAssembly item) : base(item)
        {
        }

        public AssemblyCollectionChangedEventArgs(IEnumerable<IAssembly> items) : base(items)
        {
        }
    }

    public class ControlPanelCollectionChangedEventArgs : CollectionChangedEventArgs<IControlPanel>
    {
        public ControlPanelCollectionChangedEventArgs(IControlPanel item) : base(item)
        {
        }

        public ControlPanelCollectionChangedEventArgs(IEnumerable<IControlPanel> items) : base(items)
        {
        }
    }

    public class ActionPointCollectionChangedEventArgs : CollectionChangedEventArgs<IActionPoint>
    {
        public ActionPointCollectionChangedEventArgs(IActionPoint item) : base(item)
        {
        }

        public ActionPointCollectionChangedEventArgs(IEnumerable<IActionPoint> items) : base(items)
        {
        }
    }

    public class SectionCollectionChangedEventArgs : CollectionChangedEventArgs<ISection>
    {
        public SectionCollectionChangedEventArgs(ISection item) : base(item)
        {
        }

        public SectionCollectionChangedEventArgs(IEnumerable<ISection> items) : base(items)
        {
        }
    }
}
