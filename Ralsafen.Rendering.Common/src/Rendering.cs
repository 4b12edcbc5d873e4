/*
 * Process-wide access point for graphics services: the server, renderers and bitmap renderer are
 * settable and null until assigned, while the texture manager is created once and cannot be
 * replaced.
 */
using Ralsafen.Rendering.Common.Streaming;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Texture;

namespace Ralsafen.Rendering.Common
{
    public static class Rendering
    {
        public static IGraphicsServer GraphicsServer { get; set; }
        public static IGraphicsRenderer GraphicsRenderer { get; set; }
        public static IBasicGraphicsRenderer VrGraphicsRenderer { get; set; }
            
        public static readonly ITextureManager TextureManager = new TextureManager();
        public static IRenderToBitmap RenderToBitmap { get; set; }
    }
}
