namespace LibRadioEngineering
{
  /// <summary>
  /// The role a radio plays in a study.
  /// </summary>
  public enum RadioRoleEnum
  {
    None = 0,
    ReferenceSelf = 1,
    New = 2,
    Analyzed = 3,
    Interfering = 4,
  }
}
