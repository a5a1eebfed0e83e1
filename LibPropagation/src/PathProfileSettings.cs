/*
 * Serializable path profile settings type with no fields or behavior.
 */
using System;

namespace LibPropagation
{
  [Serializable]
  public class PathProfileSettings
  {
    public PathProfileSettings()
    {
    }
  }
}
