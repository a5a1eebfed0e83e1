/*
 * Names color components; Alpha, Red, Green and Blue take power-of-two values, Brightness zero.
 */
namespace LibControls.ColorSelector {
    public enum ColorComponentEnum { Brightness = 0, Alpha = 1, Red = 2, Green = 4, Blue = 8 };
}
