/*
 * Lists antenna polarization kinds as plain numbered values, not flags; Other sits at 15, apart
 * from the rest.
 */
namespace LibRadioEngineering.Antenna
{
  public enum AntennaPolarizationEnum
  {
    None = 0,
    Horizontal = 1,
    Vertical = 2,
    Linear_45 = 3,
    Linear = 4,
    HorizontalVertical = 5,
    Eliptical = 6,
    RightHandCircular = 7,
    LeftHandCircular = 8,
    RightLeftHandCircular = 9,
    Other = 15,
  }
}
