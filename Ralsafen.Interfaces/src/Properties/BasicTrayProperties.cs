namespace Ralsafen.Interfaces.Properties
{
    /// <summary>
    /// The basic tray of a conveyor.
    /// </summary>
    public class BasicTrayProperties
    {
    }
}
