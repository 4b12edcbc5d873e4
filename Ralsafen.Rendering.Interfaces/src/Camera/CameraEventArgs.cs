/*
 * Carries a camera's attitude and heading to CameraChanged handlers; both values are fixed at
 * construction.
 */
using System;

namespace Ralsafen.Rendering.Interfaces.Camera
{
  public class CameraEventArgs : EventArgs
  {
    public double Attitude { get; }

    public double Heading { get; }

    public CameraEventArgs(double attitude, double heading)
    {
      Attitude = attitude;
      Heading = heading;
    }
  }
}
