/*
 * Minimal route contract: disposal state, visibility, and clearing the loads on the route.
 */
using System;

namespace Ralsafen.Interfaces
{
    public interface IRoute : IDisposable
    {
        #region Properties
        bool Disposed { get; }

        bool Visible { get; set; }
        #endregion

        #region Methods
        void ClearLoads();
        #endregion
    }
}
