/*
 * Alignment choices for a grid column, with None as the first value.
 */
namespace LibControls.Grids {
    public enum GridColumnAlignment { None, Left, Center, Right };
}
