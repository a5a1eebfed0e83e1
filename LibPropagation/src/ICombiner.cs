namespace LibPropagation
{
    /// <summary>
    /// Marks the classes that merge the per-radio matrices of a study into one; the default
    /// objects manager finds the combiners by this type.
    /// </summary>
    public interface ICombiner
    {
    }
}
