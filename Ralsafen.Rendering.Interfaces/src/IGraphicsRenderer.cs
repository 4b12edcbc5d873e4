/*
 * Declares the renderer contracts. IBasicGraphicsRenderer covers scene clearing, shadows and
 * lighting, and IGraphicsRenderer adds a camera, screenshots, 3D axes display and interaction
 * switches. IRenderToBitmap renders meshes, lines and texts handed to it into a bitmap of a given
 * size. ISceneObject is the shared base of drawable items, and IRay is what ICamera.CreateMouseRay
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Camera;
using Ralsafen.Rendering.Interfaces.Lines;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Text;

namespace Ralsafen.Rendering.Interfaces
{
  public interface IBasicGraphicsRenderer : IDisposable
  {
    void ClearScene();

    bool Shadows { get; set; }

    Vector3 LightDirection { get; set; }

    int AmbientLightColor { get; set; }

    int ShadowDepthBlurringSize { get; set; }
  }

  /// <summary>
  /// Listing IDisposable again changes nothing, since IBasicGraphicsRenderer already inherits it.
  /// </summary>
  public interface IGraphicsRenderer : IBasicGraphicsRenderer, IDisposable
  {
    ICamera Camera { get; }

    void SceneDirty();

    Image ScreenShot();

    /// <summary>
    /// When callers omit the optional arguments, multisampling defaults to -1 and both resolutions
    /// default to 96 dpi.
    /// </summary>
    Image ScreenShot(int width, int height, int preferedMultisampling = -1, int dpiX = 96, int dpiY = 96);

    VerticalAlignment VerticalAlignment3DAxes { get; set; }

    HorizontalAlignment HorizontalAlignment3DAxes { get; set; }

    bool Visible3DAxes { get; set; }

    bool PanRotateZoomIsEnabled { get; set; }

    bool IsXAxisInverted { get; set; }

    bool IsYAxisInverted { get; set; }

    bool RenderPhysXDebugLines { get; set; }

    bool UpdateEnabled { get; set; }
  }

  public interface IRenderToBitmap : IDisposable
  {
    ICamera Camera { get; }

    void AddMeshObjects(ICollection<IMeshObject> meshObjects);

    void AddLines(ICollection<ILine> lines);

    void AddTexts(ICollection<IText> texts);

    void Clear();

    Bitmap Render(int width, int height);
  }

  public interface ISceneObject
  {
    uint Id { get; }

    bool Visible { get; }

    string SceneLayer { get; }
  }

  public interface IRay
  {
    Vector3 Origin { get; }

    Vector3 Direction { get; }
  }
}
