/*
 * Holds one process-wide instance of each provider and exposes it twice: as the observer that
 * scene objects report to and as the provider that consumers subscribe to, so a report through
 * FloorObserver reaches every subscriber of FloorProvider. The floor, mesh and particle providers
 * each keep their own Id counter, so a floor and a particle visualization can both carry Id 1.
 */
using Ralsafen.Rendering.Interfaces.Floor;
using Ralsafen.Rendering.Interfaces.Lines;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Particles;
using Ralsafen.Rendering.Interfaces.Text;

namespace Ralsafen.Rendering.Common
{
    public static class Observers
    {
        /// <summary>
        /// Static readonly fields are created once, when the class is first used, so every access
        /// returns the same instance.
        /// </summary>
        private static readonly MeshObjectProvider MainMeshObjectProvider = new MeshObjectProvider();
        public static IMeshObjectObserver MeshObjectObserver => MainMeshObjectProvider;
        public static IMeshObjectProvider MeshObjectProvider => MainMeshObjectProvider;

        private static readonly TextProvider MainTextProvider = new TextProvider();
        public static ITextProvider TextProvider => MainTextProvider;
        public static ITextObserver TextObserver => MainTextProvider;

        private static readonly LineProvider MainLineProvider = new LineProvider();
        public static ILineObserver LineObserver => MainLineProvider;
        public static ILineProvider LineProvider => MainLineProvider;

        private static readonly FloorProvider MainFloorProvider = new FloorProvider();
        public static IFloorObserver FloorObserver => MainFloorProvider;
        public static IFloorProvider FloorProvider => MainFloorProvider;

        private static readonly ParticleProvider MainParticleProvider = new ParticleProvider();
        public static IParticleObserver ParticleObserver => MainParticleProvider;
        public static IParticleProvider ParticleProvider => MainParticleProvider;

    }
}
