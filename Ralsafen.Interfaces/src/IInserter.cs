namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Inserts an entity into the model.
    /// </summary>
    public interface IInserter
    {
    }
}
