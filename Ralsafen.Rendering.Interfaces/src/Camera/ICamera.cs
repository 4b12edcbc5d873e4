/*
 * Declares the camera contract a renderer exposes: view and projection matrices, screen size,
 * mouse-ray picking and screen projection, orbit parameters around a target, and animated moves.
 * CameraChanged reports attitude and heading through CameraEventArgs, and ICameraMove bundles one
 * step of a move sequence.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Interfaces.Camera
{
  public interface ICamera
  {
    event EventHandler<CameraEventArgs> CameraChanged;

    Matrix4x4 View { get; }

    Matrix4x4 Projection { get; }

    int Width { get; }

    int Height { get; }

    bool Orthogonal { get; set; }

    IRay CreateMouseRay(double mouseX, double mouseY);

    Vector2 ScreenCoordinates(Vector3 position);

    Vector3 Position { get; }

    Vector3 Target { get; set; }

    double TargetDistance { get; set; }

    double Pitch { get; set; }

    double Yaw { get; set; }

    double FarPlaneDistance { get; }

    double NearPlaneDistance { get; }

    double FieldOfView { get; set; }

    /// <summary>
    /// The optional callback defaults to null, and time is unsigned, so a negative duration cannot
    /// be passed.
    /// </summary>
    void MoveTo(Vector3 target, double pitch, double yaw, double targetDistance, uint time, Action animationCompleted = null);

    void MoveTo(ICameraMove move, Action animationCompleted = null);

    void MoveTo(List<ICameraMove> moves, Action animationCompleted = null);

    void Rotate(double headingChange, double attitudeChange);

    void Follow(IMeshObject meshObject);

    void FitIntoView();
  }

  public interface ICameraMove
  {
    Vector3 Target { get; }

    double Attitude { get; }

    double Heading { get; }

    double TargetDistance { get; }

    uint Time { get; }
  }
}
