/*
 * Holds a debug level and derives the Enabled and Detailed flags from it, raising
 * OnDebugLevelChanged after both flags are updated so handlers read the new values.
 */
using System;

namespace Ralsafen.Common.Debug {
    public class Debug {
        public event EventHandler<DebugLevel> OnDebugLevelChanged;

        public bool Enabled { get; private set; } = false;

        private DebugLevel _level = DebugLevel.None;

        public DebugLevel Level {
            get => _level;
            set {
                // Setting the same level again does nothing and raises no event; the comparisons
                // rely on the order of DebugLevel, with None lowest.
                if (_level != value) {
                    _level = value;
                    Enabled = _level > DebugLevel.None;
                    Detailed = _level >= DebugLevel.Detailed;
                    InvokeDebugLevelChanged();
                }
            }
        }

        public bool Detailed { get; private set; } = false;

        private void InvokeDebugLevelChanged() {
            OnDebugLevelChanged?.Invoke(this, _level);
        }
    }
}
