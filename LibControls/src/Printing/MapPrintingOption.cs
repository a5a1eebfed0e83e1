/*
 * Map printing options with power-of-two values from 1 to 16; None is zero.
 */
namespace LibControls.Printing {
    public enum MapPrintingOption {
        None = 0,
        Detail = 1,
        AutoScale = 2,
        Matrix = 4,
        Propagation = 8,
        Contour = 16,
    }
}
