/*
 * Floor plane that announces itself to the shared floor provider on construction, reports edits
 * only through Update, and withdraws itself on Dispose.
 */
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Floor;
using System.Numerics;

namespace Ralsafen.Rendering.Common
{
    public class Floor : IFloor
    {
        /// <summary>
        /// Reading NextId advances the shared counter, so the first floor gets Id 1.
        /// </summary>
        public uint Id { get; } = Observers.FloorProvider.NextId;

        public Vector3 Position { get; set; } = Vector3.Zero;

        public Vector2 Size { get; set; } = new Vector2(10, 10);

        public float Yaw { get; set; }

        public FloorMode Mode { get; set; } = FloorMode.Grid;

        public int ColorArgb { get; set; }

        public byte[] BitmapArray { get; set; }

        public bool Visible { get; set; } = true;

        public bool BoundsVisible { get; set; } = true;

        public string Text { get; set; } = "";

        public GridOptions GridOptions { get; set; } = GridOptions.Default;

        public bool TextureTiling { get; set; } = true;

        /// <summary>
        /// Object initializers run after this body, so observers first receive Added with default
        /// values; call Update after setting properties.
        /// </summary>
        public Floor()
        {
            Observers.FloorObserver.Added(this);
        }
        
        public void Update()
        {
            Observers.FloorObserver.Changed(this);
        }

        public void Dispose()
        {
            Observers.FloorObserver.Removed(this);
        }
    }
}
