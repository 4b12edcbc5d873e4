namespace Ralsafen.Interfaces.Properties
{
    /// <summary>
    /// The photo cell of a conveyor.
    /// </summary>
    public class PhotoCell
    {
    }
}
