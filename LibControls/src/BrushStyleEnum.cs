/*
 * Enumerations for screen-clipping copy targets and brush fill styles.
 */
namespace LibControls {
    public enum CopyScreenClippingToEnum { None, Clipboard, File, Printer };

    public enum BrushStyleEnum { None, Solid, Hatched, Gradient };
}
