namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A sensor part, such as a photo cell's beam.
    /// </summary>
    public interface ISensor : IRigidPart
    {
    }
}
