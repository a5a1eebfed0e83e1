/*
 * Where a grid column sits: in the scrolling area or fixed at the left or right.
 */
namespace LibControls.Grids {
    public enum GridColumnPosition { Scrollable, FixedLeft, FixedRight };
}
