namespace Ralsafen.Interfaces
{
    public interface ICreateAssemblies
    {
        /// <summary>
        /// The separators used to describe assembly type and assembly-name, like "Assembly:My Assembly".
        /// You also use : ; or , like "Assembly,My Assembly" or "Assembly;My Assembly".
        /// NOTE: Each assemblies returned with Get() must be separated with newline. The separator field
        /// NOTE: will be ignored in favor to the newline.
        /// </summary>
        string Separator { get; }
        /// <summary>
        /// Most implementers will return an empty string
        /// </summary>
        string Format { get; }

        /// <summary>
        /// Returns everything as one string; callers split it by newline, as the Separator note
        /// requires.
        /// </summary>
        string Get();
    }
}
