using LibCore;
using LibCore.Data;
using LibRadioEngineering;

namespace LibPropagation
{
  /// <summary>
  /// The object stores the information for one FS Combiner from the repository, 
  /// but does not load the object.  This helps us to find which combiner to load, without
  /// having to instantiate an object.
  /// Also, it allows us to pass the information without having to use the settings object.
  /// </summary>
  public class FSCombinerInfo
  {
    /// <summary>
    /// Lightweight record of a combiner's display name and type name, letting a combiner be picked
    /// before its type is instantiated.
    /// </summary>
    string m_Name;
    /// <summary>
    /// gets or sets the friendly name
    /// </summary>
    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    string m_TypeName;
    /// <summary>
    /// gets or sets the TypeName of the FS Combiner that can be used to instantiate the object.
    /// </summary>
    public string TypeName
    {
      get { return m_TypeName; }
      set { m_TypeName = value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="a_Name"></param>
    /// <param name="a_TypeName"></param>
    public FSCombinerInfo(string a_Name, string a_TypeName)
    {
      m_Name = a_Name;
      m_TypeName = a_TypeName;
    }
  }
}
