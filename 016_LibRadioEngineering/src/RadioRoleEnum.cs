namespace LibRadioEngineering
{
  /// <summary>
  /// Value 1 is not used.
  /// </summary>
  public enum RadioRoleEnum
  {
    None = 0,
    New = 2,
    Analyzed = 3,
    Interfering = 4,
  }
}
