/*
 * Defines the option enums shared across the rendering interfaces: multisampling levels, alignment
 * of on-screen elements, rotation sense, shadow and floor modes, and ramp shapes.
 */
namespace Ralsafen.Rendering.Interfaces
{
  /// <summary>
  /// Values follow declaration order, so None is 0, NonMaskable is 1 and each count member equals
  /// its count: FourSamples is 4 and SixteenSamples is 16.
  /// </summary>
  public enum MultiSampleType
  {
    None,
    NonMaskable,
    TwoSamples,
    ThreeSamples,
    FourSamples,
    FiveSamples,
    SixSamples,
    SevenSamples,
    EightSamples,
    NineSamples,
    TenSamples,
    ElevenSamples,
    TwelveSamples,
    ThirteenSamples,
    FourteenSamples,
    FifteenSamples,
    SixteenSamples,
  }

  public enum HorizontalAlignment
  {
    Left,
    Center,
    Right,
  }

  public enum VerticalAlignment
  {
    Top,
    Center,
    Bottom,
  }

  public enum Revolution
  {
    Clockwise,
    Counterclockwise,
  }

  public enum ShadowDirection
  {
    Top,
    Front,
    Left,
    LeftFront,
    LeftBack,
    Back,
    Right,
    RightFront,
    RightBack,
  }

  public enum FloorMode
  {
    None,
    Color,
    Grid,
    TextureFromBitmap,
  }

  public enum RampSides
  {
    None,
    Left,
    Right,
    Both
  }

  public enum RampEnds
  {
    None,
    Front,
    Back,
    Both
  }

  public enum CurveRampTypes
  {
    Top,
    Inner,
    Outer,
  }

  public enum RampTypes
  {
    Top,
    Bottom,
  }
}
