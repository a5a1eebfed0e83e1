namespace LibPropagation
{
    /// <summary>
    /// Empty placeholder type with no state; the constructor has nothing to set up.
    /// </summary>
    public class PolygonAreaExtent
    {
        public PolygonAreaExtent()
        {
            //  Nothing to do here
        }
    }
}
