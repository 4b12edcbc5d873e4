/*
 * Streams a scene inside one process. A triangle mesh, a floor and a text are added through the
 * shared Observers, a GraphicsServer serves those providers, and a GraphicsClient fills its own
 * fresh providers over an InProcessConnection. The program prints what the client holds, then
 * moves the mesh and prints the position the client received. The fixed sleeps give the other side
 * time to act before results are read.
 */
using System;
using System.Numerics;
using System.Threading;
using Ralsafen.Rendering.Common;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Common.Streaming;
using Ralsafen.Rendering.Common.Streaming.Messages;

namespace Example
{
    /// <summary>
    /// Streams a small scene from a GraphicsServer to a GraphicsClient in the same process and
    /// prints what the client's registries receive.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // One triangle with corners at the origin, (1,0,0) and (0,1,0), every normal along +Z,
            // and the indices 0, 1, 2 naming its only face.
            var triangle = new MeshData(
                new[] { Vector3.Zero, Vector3.UnitX, Vector3.UnitY },
                new[] { Vector3.UnitZ, Vector3.UnitZ, Vector3.UnitZ },
                new[] { 0, 1, 2 });
            // unchecked lets the colour literal, which is larger than int.MaxValue, become a
            // negative int; the X8 format below prints it back as FF2080C0.
            var mesh = new SerializableMeshObject
            {
                Id = Observers.MeshObjectProvider.NextId, MeshData = triangle, Transformation = Matrix4x4.Identity,
                Visible = true, TextureId = -1, ColorArgb = unchecked((int)0xFF2080C0),
            };
            Observers.MeshObjectObserver.Added(mesh);
            var floor = new Floor { Size = new Vector2(20, 20) };
            floor.Update();
            Observers.TextObserver.Added(new SerializableText { Id = 1, Text = "Hello", Visible = true, TextHeight = 1 });

            var meshes = new MeshObjectProvider();
            var floors = new FloorProvider();
            var texts = new TextProvider();
            var connection = new InProcessConnection("client-1");
            using (var server = new GraphicsServer(Observers.MeshObjectProvider, Observers.FloorProvider,
                       Observers.TextProvider, Rendering.TextureManager, connection))
            {
                var client = new GraphicsClient(meshes, texts, floors, new TextureManager(), connection);
                server.Start();
                while (!server.IsRunning) Thread.Sleep(10);
                Thread.Sleep(100);
                // Open calls the server's opened handler with the client id and then the client's
                // OnOpen, each only if it is set, so it must come after both sides are built and
                // the server is running.
                connection.Open();

                client.RequestServerInfo();
                Console.WriteLine($"Server {client.ServerInfo.ServerVersion}, client id {client.ServerInfo.ClientId}");
                client.RequestScene();
                Thread.Sleep(200);
                foreach (var m in meshes.Objects.Values)
                    Console.WriteLine($"Mesh {m.Id}: {m.MeshData.Positions.Count} positions, colour {m.ColorArgb:X8}");
                foreach (var f in floors.Objects.Values)
                    Console.WriteLine($"Floor {f.Id}: {f.Size.X} x {f.Size.Y}");
                foreach (var t in texts.Objects.Values)
                    Console.WriteLine($"Text {t.Id}: {t.Text}");

                mesh.Transformation = Matrix4x4.CreateTranslation(1, 2, 3);
                Observers.MeshObjectObserver.TransformChanged(mesh);
                Thread.Sleep(200);
                // CreateTranslation(1, 2, 3) has the translation (1, 2, 3), so that is what prints
                // once the client has applied the change.
                Console.WriteLine($"Mesh {mesh.Id} moved to {meshes.Objects[mesh.Id].Transformation.Translation}");
                client.Dispose();
            }
            floor.Dispose();
            // Lets the server's update loop see that it was disposed before the process ends.
            Thread.Sleep(100);
        }
    }
}
