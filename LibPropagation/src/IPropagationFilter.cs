using LibCore.Geo;

namespace LibPropagation
{
    /// <summary>
    /// This interface is used to define direct areas that we may want to limit the processing for
    /// </summary>
    public partial interface IPropagationFilter
    {
        /// <summary>
        /// Returns true if the point is to be skipped during propagation matrix calculations
        /// </summary>
        /// <param name="a_LatLon"></param>
        /// <returns></returns>
        bool SkipPoint(LatLon a_LatLon);
    }
}
