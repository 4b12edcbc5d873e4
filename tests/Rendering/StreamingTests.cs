/*
 * Streams a scene end to end over an InProcessConnection. A GraphicsServer reads the shared
 * registries in Observers and the shared texture manager, and a GraphicsClient fills its own
 * providers, or a Recorder. A test starts the server, waits until it runs, opens the connection
 * and asks for the scene. It then makes changes through Observers and polls UpdatePendingChanges
 * until they appear on the client. The shared registries outlive each test, so tests clear the
 * scene first or remove what they added afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Numerics;
using Example;
using Ralsafen.Rendering.Common;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Common.Streaming;
using Ralsafen.Rendering.Common.Streaming.Messages;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Streaming;
using Xunit;

namespace Tests.Rendering
{
    public class StreamingTests
    {
        /// <summary>
        /// Builds a fresh one-triangle MeshData. No id is passed, so each call gets a new id.
        /// </summary>
        internal static MeshData Triangle() => new MeshData(
            new[] { Vector3.Zero, Vector3.UnitX, Vector3.UnitY },
            new[] { Vector3.UnitZ, Vector3.UnitZ, Vector3.UnitZ },
            new[] { 0, 1, 2 });

        /// <summary>
        /// Builds a visible, untransformed triangle mesh with TextureId -1. Its id comes from the
        /// shared mesh registry so that it can't collide with meshes already there.
        /// </summary>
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
            // Empties the shared meshes and floors, so that only this test's mesh and floor reach
            // the client.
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

                // The client id reported by the server is the name the connection was created
                // with.
                client.RequestServerInfo();
                Assert.Equal("client-1", client.ServerInfo.ClientId);

                client.RequestScene();
                // The scene reply is queued on the client, and only UpdatePendingChanges applies
                // it to the providers.
                client.UpdatePendingChanges();
                var received = Assert.Single(meshes.Objects.Values);
                Assert.Equal(mesh.MeshData.Id, received.MeshData.Id);
                Assert.Equal(3, received.MeshData.Positions.Count);
                Assert.True(floors.Objects.ContainsKey(floor.Id));

                var moved = Matrix4x4.CreateTranslation(1, 2, 3);
                mesh.Transformation = moved;
                Observers.MeshObjectObserver.TransformChanged(mesh);
                // The update loop sends the transform change. Each poll applies whatever has been
                // queued so far, until the new matrix arrives.
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    return meshes.Objects[mesh.Id].Transformation == moved;
                }));

                Observers.MeshObjectObserver.SceneCleared();
                // This wait doesn't call UpdatePendingChanges, so the clear is expected to reach
                // the client's registry without it.
                Assert.True(Wait.Until(() => meshes.Objects.Count == 0));
                client.Dispose();
                // Disposing the client removes its id from the server's list.
                Assert.Empty(server.ClientIds);
            }
            // The floor is disposed after the server is gone, which unregisters it from the shared
            // registry.
            floor.Dispose();
        }

        /// <summary>
        /// Records what a client hands its mesh observer, with the positions and texture it had.
        /// </summary>
        private sealed class Recorder : IMeshObjectObserver
        {
            public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();

            /// <summary>
            /// Each entry reads "call id positionCount textureId", and the count is left blank when
            /// MeshData is null.
            /// </summary>
            private void Record(string call, IMeshObject mo) =>
                Calls.Enqueue($"{call} {mo.Id} {mo.MeshData?.Positions.Count} {mo.TextureId}");

            public void Added(IMeshObject meshObject) => Record("Added", meshObject);
            public void Removed(IMeshObject meshObject) => Record("Removed", meshObject);
            public void ColorChanged(IMeshObject meshObject) => Record("ColorChanged", meshObject);
            public void TransformChanged(IMeshObject meshObject) => Record("TransformChanged", meshObject);
            public void GeometryChanged(IMeshObject meshObject) => Record("GeometryChanged", meshObject);
            public void VisibleChanged(IMeshObject meshObject) => Record("VisibleChanged", meshObject);
            public void TransparencyChanged(IMeshObject meshObject) => Record("TransparencyChanged", meshObject);
            public void TextureChanged(IMeshObject meshObject) => Record("TextureChanged", meshObject);
            public void SceneLayerChanged(IMeshObject meshObject) => Record("SceneLayerChanged", meshObject);
            public void SceneCleared() => Calls.Enqueue("SceneCleared");
        }

        /// <summary>
        /// Streams the shared registries to a client that has asked for the scene, after the
        /// server's update loop has passed once.
        /// </summary>
        private static void Stream(IMeshObjectObserver meshes, TextProvider texts, FloorProvider floors,
            TextureManager textures, Action<GraphicsClient> job)
        {
            var connection = new InProcessConnection("client-1");
            using (var server = new GraphicsServer(Observers.MeshObjectProvider, Observers.FloorProvider,
                       Observers.TextProvider, global::Ralsafen.Rendering.Common.Rendering.TextureManager, connection))
            {
                var client = new GraphicsClient(meshes, texts, floors, textures, connection, false);
                server.SetUpdateInterval(10);
                server.Start();
                Assert.True(Wait.Until(() => server.IsRunning));
                Thread.Sleep(100);
                connection.Open();
                client.RequestScene();
                job(client);
                client.Dispose();
            }
        }

        [Fact]
        public void SceneRequestSendsTextsWithALine()
        {
            var text = new SerializableTextWithLine { Id = 7001, Text = "line", Visible = true };
            Observers.TextObserver.Added(text);
            var texts = new TextProvider();
            Stream(new MeshObjectProvider(), texts, new FloorProvider(), new TextureManager(),
                client => Assert.Equal("line", texts.ObjectsWithLine[text.Id].Text));
            // Removes the text from the shared registry so that later scene requests don't carry
            // it.
            Observers.TextObserver.Removed(text);
        }

        [Fact]
        public void TexturedMeshesAreAddedOnceWithTheirMesh()
        {
            Observers.MeshObjectObserver.SceneCleared();
            var serverTextures = global::Ralsafen.Rendering.Common.Rendering.TextureManager;
            var first = MeshObject();
            first.TextureId = serverTextures.AddTexture(new byte[] { 1 }, "png");
            // The second mesh shares the first one's MeshData but has its own texture.
            var second = MeshObject();
            second.MeshData = first.MeshData;
            second.TextureId = serverTextures.AddTexture(new byte[] { 2 }, "png");
            var recorder = new Recorder();
            Stream(recorder, new TextProvider(), new FloorProvider(), new TextureManager(), client =>
            {
                Observers.MeshObjectObserver.Added(first);
                Observers.MeshObjectObserver.Added(second);
                // The client should report exactly two Added calls, each with 3 positions and its
                // own texture id.
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    return recorder.Calls.Count >= 2;
                }));
                // Waits and applies again so that any extra call arriving late would show up. The
                // calls are sorted because their arrival order isn't fixed.
                Thread.Sleep(100);
                client.UpdatePendingChanges();
                Assert.Equal(new[] { $"Added {first.Id} 3 {first.TextureId}", $"Added {second.Id} 3 {second.TextureId}" },
                    recorder.Calls.OrderBy(c => c));
            });
        }

        [Fact]
        public void MeshObjectGetsItsNewMeshData()
        {
            Observers.MeshObjectObserver.SceneCleared();
            var mesh = MeshObject();
            Observers.MeshObjectObserver.Added(mesh);
            var recorder = new Recorder();
            Stream(recorder, new TextProvider(), new FloorProvider(), new TextureManager(), client =>
            {
                // Applies the scene first so that the Added call is recorded before the geometry
                // change.
                client.UpdatePendingChanges();
                mesh.MeshData = new MeshData(new[] { Vector3.Zero, Vector3.UnitX, Vector3.UnitY, Vector3.One },
                    new[] { Vector3.UnitZ, Vector3.UnitZ, Vector3.UnitZ, Vector3.UnitZ }, new[] { 0, 1, 2, 1, 3, 2 });
                Observers.MeshObjectObserver.GeometryChanged(mesh);
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    // The new data has 4 positions and the texture id stays -1.
                    return recorder.Calls.Contains($"GeometryChanged {mesh.Id} 4 -1");
                }));
            });
        }

        [Fact]
        public void MeshObjectGetsItsNewTextureBeforeTheChange()
        {
            Observers.MeshObjectObserver.SceneCleared();
            var mesh = MeshObject();
            Observers.MeshObjectObserver.Added(mesh);
            var recorder = new Recorder();
            var textures = new TextureManager();
            Stream(recorder, new TextProvider(), new FloorProvider(), textures, client =>
            {
                client.UpdatePendingChanges();
                mesh.TextureId = global::Ralsafen.Rendering.Common.Rendering.TextureManager.AddTexture(new byte[] { 3 }, "png");
                Observers.MeshObjectObserver.TextureChanged(mesh);
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    // After the Added call from the scene, the texture change should make a second
                    // entry.
                    return recorder.Calls.Count == 2;
                }));
                Assert.Equal($"TextureChanged {mesh.Id} 3 {mesh.TextureId}", recorder.Calls.Last());
                // By the time TextureChanged is handled, the client's own texture manager already
                // holds the new bytes.
                Assert.Equal(new byte[] { 3 }, textures.GetTexture(mesh.TextureId).BitmapArray);
            });
        }

        [Fact]
        public void FloorsAndTextsComeBackAfterASceneClear()
        {
            var floors = new FloorProvider();
            var texts = new TextProvider();
            var text = new SerializableText { Id = 7002, Text = "plain", Visible = true };
            var line = new SerializableTextWithLine { Id = 7003, Text = "line", Visible = true };
            Stream(new MeshObjectProvider(), texts, floors, new TextureManager(), client =>
            {
                // The floor is made inside the job, after the scene request, so it reaches the
                // client through the update loop.
                var floor = new Floor();
                bool AllThere() => floors.Objects.ContainsKey(floor.Id) && texts.Objects.ContainsKey(text.Id) &&
                                   texts.ObjectsWithLine.ContainsKey(line.Id);
                Observers.TextObserver.Added(text);
                Observers.TextObserver.Added(line);
                Assert.True(Wait.Until(AllThere));

                // A mesh scene clear is expected to empty the client's floors and texts as well.
                // Re-adding the same objects must then bring them all back.
                Observers.MeshObjectObserver.SceneCleared();
                Assert.True(Wait.Until(() => floors.Objects.Count == 0 && texts.Objects.Count == 0));
                Observers.FloorObserver.Added(floor);
                Observers.TextObserver.Added(text);
                Observers.TextObserver.Added(line);
                Assert.True(Wait.Until(AllThere));
                floor.Dispose();
            });
            // Removes both texts from the shared registry once the client is gone.
            Observers.TextObserver.Removed(text);
            Observers.TextObserver.Removed(line);
        }

        [Fact]
        public void MeshAddedTwiceIsTheOneThatMoves()
        {
            var mesh = MeshObject();
            var meshes = new MeshObjectProvider();
            var connection = new InProcessConnection("client-1");
            // No server runs here; frames are pushed straight through the connection's sending
            // side. The mesh data is sent before the add, and the same add is sent twice.
            IGraphicsConnectionManager server = connection;
            var client = new GraphicsClient(meshes, new TextProvider(), new FloorProvider(), new TextureManager(), connection, false);
            server.Send(MessageHub.Serialize((int)MessageIds.MeshData, mesh.MeshData.ToSerializable()), "client-1");
            var add = MessageHub.Serialize((int)MessageIds.AddMesh, mesh.ToSerializable());
            server.Send(add, "client-1");
            server.Send(add, "client-1");
            client.UpdatePendingChanges();

            var moved = Matrix4x4.CreateTranslation(1, 2, 3);
            // With every mask bit set, all 16 values travel. The object held in the registry must
            // end up with the new matrix even after being added twice.
            var transform = new IdFlagTransform { Id = mesh.Id, Flags = 0xFFFF, Transform = MatrixCompression.ToArray(moved, 0xFFFF) };
            server.Send(MessageHub.Serialize((int)MessageIds.Matrix, new TransformMessage { Transforms = new List<IdFlagTransform> { transform } }), "client-1");
            client.UpdatePendingChanges();
            Assert.Equal(moved, meshes.Objects[mesh.Id].Transformation);
        }

        [Fact]
        public void ClientGetsOnlyTheSceneLayersOfItsFilter()
        {
            // Clears the scene and adds one mesh in each layer before a client with a filter
            // connects.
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
                // An unknown client id is refused. The filter for the real client is set before it
                // asks for the scene, so the reply carries only the "Shown" mesh.
                Assert.False(server.SetClientSceneLayerFilter("unknown", new List<string> { "Shown" }));
                Assert.True(server.SetClientSceneLayerFilter("client-1", new List<string> { "Shown" }));
                client.RequestScene();
                client.UpdatePendingChanges();
                Assert.Equal(new[] { "Shown" }, meshes.Objects.Values.Select(m => m.SceneLayer));

                server.SetUpdateInterval(10);
                server.Start();
                // Once the server is running, a new "Hidden" mesh must still be kept from the
                // client.
                Observers.MeshObjectObserver.Added(MeshObject("Hidden"));
                var later = MeshObject("Shown");
                Observers.MeshObjectObserver.Added(later);
                Assert.True(Wait.Until(() =>
                {
                    client.UpdatePendingChanges();
                    return meshes.Objects.ContainsKey(later.Id);
                }));
                // Waits and applies again so that a wrongly sent "Hidden" mesh would have had time
                // to arrive.
                Thread.Sleep(100);
                client.UpdatePendingChanges();
                Assert.Equal(new[] { "Shown", "Shown" }, meshes.Objects.Values.Select(m => m.SceneLayer));
                client.Dispose();
            }
        }
    }
}
