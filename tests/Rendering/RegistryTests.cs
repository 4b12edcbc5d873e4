/*
 * Exercises the in-memory registries for meshes, floors, texts, lines and particles. Each stores
 * objects by id and forwards events to its subscribers. When a subscriber joins late, the registry
 * replays the objects it already holds to it, and it drops them again on Removed or SceneCleared.
 * The registries under Observers are static and shared, so tests that subscribe to them
 * unsubscribe before leaving. The tests also check that some meshes are refused, and that an
 * observer may subscribe while a notification is still running.
 */
using System.Collections.Generic;
using System.Numerics;
using Ralsafen.Rendering.Common;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Common.Streaming.Messages;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Particles;
using Ralsafen.Rendering.Interfaces.Text;
using Xunit;

namespace Tests.Rendering
{
    public class RegistryTests
    {
        /// <summary>
        /// Keeps the names of the events it receives in arrival order, so a test can compare the
        /// exact sequence.
        /// </summary>
        private class MeshRecorder : IMeshObjectObserver
        {
            public readonly List<string> Events = new List<string>();
            public void Added(IMeshObject meshObject) => Events.Add(nameof(Added));
            public void Removed(IMeshObject meshObject) => Events.Add(nameof(Removed));
            public void ColorChanged(IMeshObject meshObject) => Events.Add(nameof(ColorChanged));
            public void TransformChanged(IMeshObject meshObject) => Events.Add(nameof(TransformChanged));
            public void GeometryChanged(IMeshObject meshObject) => Events.Add(nameof(GeometryChanged));
            public void VisibleChanged(IMeshObject meshObject) => Events.Add(nameof(VisibleChanged));
            public void TransparencyChanged(IMeshObject meshObject) => Events.Add(nameof(TransparencyChanged));
            public void TextureChanged(IMeshObject meshObject) => Events.Add(nameof(TextureChanged));
            public void SceneLayerChanged(IMeshObject meshObject) => Events.Add(nameof(SceneLayerChanged));
            public void SceneCleared() => Events.Add(nameof(SceneCleared));
        }

        /// <summary>
        /// A minimal particle visualization with fixed empty data. The tests read only its settable
        /// Id.
        /// </summary>
        private class Particles : IParticleVisualization
        {
            public uint Id { get; set; }
            public bool Visible => true;
            public string SceneLayer => null;
            public Vector3[] Positions => new Vector3[0];
            public float ParticleSize => 1;
            public int[] Colors => new int[0];
            public IMeshData ParticleMeshData => null;
        }

        /// <summary>
        /// A text registry whose Added subscribes another observer to Source while Source is still
        /// telling its observers.
        /// </summary>
        private class SubscribingTexts : TextProvider, ITextObserver
        {
            public TextProvider Source;
            /// <summary>
            /// SubscribingTexts lists ITextObserver again, so calls through that interface reach
            /// this method and not the Added that `new` hides.
            /// </summary>
            public new void Added(IText item) => Source.Subscribe(new TextProvider());
        }

        [Fact]
        public void MeshRegistryTellsSubscribersAndRefusesBrokenMeshes()
        {
            var provider = new MeshObjectProvider();
            var recorder = new MeshRecorder();
            provider.Subscribe(recorder);

            // One object has no MeshData at all. The other has mesh data whose index list holds
            // only 2 entries.
            var noData = new SerializableMeshObject { Id = 1 };
            var brokenData = new MeshData(new[] { Vector3.Zero, Vector3.UnitX }, new[] { Vector3.UnitZ, Vector3.UnitZ }, new[] { 0, 1 });
            var broken = new SerializableMeshObject { Id = 2, MeshData = brokenData };
            provider.Added(noData);
            provider.Added(broken);
            // A change event for an object the registry refused is neither stored nor forwarded,
            // so both the registry and the recorder stay empty.
            provider.ColorChanged(broken);
            Assert.Empty(provider.Objects);
            Assert.Empty(recorder.Events);

            var mesh = StreamingTests.MeshObject();
            provider.Added(mesh);
            provider.ColorChanged(mesh);
            provider.TransformChanged(mesh);
            // Removed empties the registry, so the second Added below stores the object again and
            // is forwarded again.
            provider.Removed(mesh);
            Assert.Empty(provider.Objects);
            provider.Added(mesh);
            var late = new MeshObjectProvider();
            // Subscribing replays the held mesh into the new subscriber, and the assertion below
            // checks it is the same instance.
            provider.Subscribe(late);
            Assert.Same(mesh, late.Objects[mesh.Id]);
            provider.SceneCleared();
            Assert.Empty(late.Objects);
            // The late subscription adds nothing to the recorder, so the list holds exactly the
            // six forwarded calls in order.
            Assert.Equal(new[] { "Added", "ColorChanged", "TransformChanged", "Removed", "Added", "SceneCleared" }, recorder.Events);
        }

        [Fact]
        public void FloorsRegisterThemselvesWithFreshIds()
        {
            var subscriber = new FloorProvider();
            // The finally block unsubscribes so that this test's subscriber doesn't keep receiving
            // floors created by other tests.
            Observers.FloorProvider.Subscribe(subscriber);
            try
            {
                // Each new Floor registers itself in the shared registry. Two floors built back to
                // back get consecutive ids.
                var floor = new Floor();
                var second = new Floor();
                Assert.Equal(floor.Id + 1, second.Id);
                Assert.Same(floor, subscriber.Objects[floor.Id]);
                // Dispose removes a floor from the shared registry and from its subscribers.
                floor.Dispose();
                second.Dispose();
                Assert.False(subscriber.Objects.ContainsKey(floor.Id));
                Assert.False(Observers.FloorProvider.Objects.ContainsKey(second.Id));
            }
            finally
            {
                Observers.FloorProvider.Unsubscribe(subscriber);
            }
        }

        [Fact]
        public void TextLineAndParticleRegistriesKeepWhatIsAddedAndReplayIt()
        {
            // Both objects use Id 1 without clashing, because plain texts and texts with a line
            // are kept in separate maps.
            var text = new SerializableText { Id = 1 };
            var textWithLine = new SerializableTextWithLine { Id = 1 };
            Observers.TextObserver.Added(text);
            Observers.TextObserver.Added(textWithLine);
            var texts = new TextProvider();
            Observers.TextProvider.Subscribe(texts);
            Assert.Same(text, texts.Objects[1]);
            Assert.Same(textWithLine, texts.ObjectsWithLine[1]);
            // Removing the plain text leaves the text with a line in place, while SceneCleared
            // then empties that map too.
            Observers.TextObserver.Removed(text);
            Assert.Empty(texts.Objects);
            Assert.Single(texts.ObjectsWithLine);
            Observers.TextObserver.SceneCleared();
            Assert.Empty(texts.ObjectsWithLine);
            Observers.TextProvider.Unsubscribe(texts);
            var source = new TextProvider();
            // Adding to source notifies SubscribingTexts, which subscribes a new registry to
            // source during that notification. The test passes only if this returns without
            // throwing.
            source.Subscribe(new SubscribingTexts { Source = source });
            source.Added(text);

            var lines = new LineProvider();
            Observers.LineProvider.Subscribe(lines);
            // The line registry keys the text with a line by its Id, here 1.
            Observers.LineObserver.Added(textWithLine);
            Assert.Same(textWithLine, lines.Lines[1]);
            Observers.LineObserver.SceneCleared();
            Assert.Empty(lines.Lines);
            Observers.LineProvider.Unsubscribe(lines);

            // The particle is given the next free id from the shared provider before it is added.
            var particles = new Particles { Id = Observers.ParticleProvider.NextId };
            Observers.ParticleObserver.Added(particles);
            var late = new ParticleProvider();
            Observers.ParticleProvider.Subscribe(late);
            Assert.Same(particles, late.Objects[particles.Id]);
            Observers.ParticleObserver.Removed(particles);
            Assert.Empty(late.Objects);
            Observers.ParticleProvider.Unsubscribe(late);
        }
    }
}
