/*
 * Contract for a disposable graphics server exposing run state, connected client ids, an update
 * interval and per-client scene layer filters.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Rendering.Common.Streaming
{
    public interface IGraphicsServer : IDisposable
    {
        bool IsRunning { get; }
        void Start();

        IReadOnlyCollection<string> ClientIds { get; }

        void SetUpdateInterval(int ms);
        bool SetClientSceneLayerFilter(string clientId, List<string> sceneLayers);
    }
}
