using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Numerics;
using Example;
using Ralsafen.Rendering.Common;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Common.Streaming;
using Ralsafen.Rendering.Common.Streaming.Messages;
using Xunit;

namespace Tests.Rendering
{
    public class StreamingTests
    {
        internal static MeshData Triangle() => new MeshData(
            new[] { Vector3.Zero, Vector3.UnitX, Vector3.UnitY },
            new[] { Vector3.UnitZ, Vector3.UnitZ, Vector3.UnitZ },
            new[] { 0, 1, 2 });

        internal static SerializableMeshObject MeshObject(string sceneLayer = null) => new SerializableMeshObject
        {
            Id = Observers.MeshObjectProvider.NextId,
            MeshData = Triangle(),
            Transformation = Matrix4x4.Identity,
            Visible = true,
            TextureId = -1,
            SceneLayer = sceneLayer,
        };

        [Fact]
        public void SceneReachesTheClientAndFollowsItsChanges()
        {
            Observers.MeshObjectObserver.SceneCleared();
            Observers.FloorObserver.SceneCleared();
            var mesh = MeshObject();
            Observers.MeshObjectObserver.Added(mesh);
            var floor = new Floor();

            var meshes = new MeshObjectProvider();
            var floors = new FloorProvider();
            var connection = new InProcessConnection("client-1");
            using (var server = new GraphicsServer(Observers.MeshObjectProvider, Observers.FloorProvider,
                       Observers.TextProvider, global::Ralsafen.Rendering.Common.Rendering.TextureManager, connection))
            {
                var client = new GraphicsClient(meshes, new TextProvider(), floors, new TextureManager(), connection, false);
                server.SetUpdateInterval(10);
                server.Start();
                // Lets the update loop send the registered objects to no one, so the client gets
                // them from its scene request alone.
                Assert.True(Wait.Until(() => server.IsRunning));
                Thread.Sleep(100);
                connection.Open();

                client.RequestServerInfo();
                Assert.Equal("client-1", client.ServerInfo.ClientId);

                client.RequestScene();
                client.UpdatePendingChanges();
                var received = Assert.Single(meshes.Objects.Values);
                Assert.Equal(mesh.MeshData.Id, received.MeshData.Id);
                Assert.Equal(3, received.MeshData.Positions.Count);
                Assert.True(floors.Objects.ContainsKey(floor.Id));

                var moved = Matrix4x4.CreateTranslation(1, 2, 3);
                mesh.Transformation = moved;
                Observers.MeshObjectObserver.TransformChanged(mesh);
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    return meshes.Objects[mesh.Id].Transformation == moved;
                }));

                Observers.MeshObjectObserver.SceneCleared();
                Assert.True(Wait.Until(() => meshes.Objects.Count == 0));
                client.Dispose();
                Assert.Empty(server.ClientIds);
            }
            floor.Dispose();
        }

        [Fact]
        public void ClientGetsOnlyTheSceneLayersOfItsFilter()
        {
            Observers.MeshObjectObserver.SceneCleared();
            Observers.MeshObjectObserver.Added(MeshObject("Shown"));
            Observers.MeshObjectObserver.Added(MeshObject("Hidden"));

            var meshes = new MeshObjectProvider();
            var connection = new InProcessConnection("client-1");
            using (var server = new GraphicsServer(Observers.MeshObjectProvider, Observers.FloorProvider,
                       Observers.TextProvider, global::Ralsafen.Rendering.Common.Rendering.TextureManager, connection))
            {
                var client = new GraphicsClient(meshes, new TextProvider(), new FloorProvider(), new TextureManager(), connection, false);
                connection.Open();
                Assert.False(server.SetClientSceneLayerFilter("unknown", new List<string> { "Shown" }));
                Assert.True(server.SetClientSceneLayerFilter("client-1", new List<string> { "Shown" }));
                client.RequestScene();
                client.UpdatePendingChanges();
                Assert.Equal(new[] { "Shown" }, meshes.Objects.Values.Select(m => m.SceneLayer));

                server.SetUpdateInterval(10);
                server.Start();
                Observers.MeshObjectObserver.Added(MeshObject("Hidden"));
                var later = MeshObject("Shown");
                Observers.MeshObjectObserver.Added(later);
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    return meshes.Objects.ContainsKey(later.Id);
                }));
                Thread.Sleep(100);
                client.UpdatePendingChanges();
                Assert.Equal(new[] { "Shown", "Shown" }, meshes.Objects.Values.Select(m => m.SceneLayer));
                client.Dispose();
            }
        }
    }
}
