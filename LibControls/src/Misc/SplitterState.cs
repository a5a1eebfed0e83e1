/*
 * Splitter panel states, including the transitional expanding and collapsing phases.
 */
namespace LibControls.Misc {
    // //////////////////////////// //
    // SplitterPanel State          //
    // //////////////////////////// //
    public enum SplitterState {
        Collapsed,
        Expanding,
        Expanded,
        Collapsing
    };
}
