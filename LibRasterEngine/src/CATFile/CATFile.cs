/*
 * Holds a CAT file's name, stream and editing flag; the two-argument constructor passes both
 * arguments straight to Open, and the parameterless one leaves all fields at their defaults.
 */
using System.IO;

using LibCore.Helpers;
using LibCore.Geometry;


namespace LibRasterEngine.CATFile
{
  public class CATFile
  {
    private string m_FullFileName;
    private FileStream m_FileStream;

    private bool m_EnableEditing;

    public CATFile()
    {

    }

    public CATFile(string a_FullFileName, bool a_EnableEditing)
    {
      Open(a_FullFileName, a_EnableEditing);
    }

    public void Open(string a_FullFileName, bool a_EnableEditing)
    {
      LibCore.Nop.Line();
    }
  }
}
