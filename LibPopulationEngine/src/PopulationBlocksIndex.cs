/*
 * Maps each one-degree block ID to the byte offset where that block starts in the population data
 * file, and keeps the whole map in memory. The constructor loads it from a BinaryFormatter file
 * right away. RegisterBlock adds or replaces offsets as blocks are appended, and Save rewrites the
 * file, which is refused when the index was opened read-only. Lookups go through
 * GetBlockFilePosition, which reports an absent block as UInt32.MaxValue. Deserialization passes
 * through a binder that rejects any type outside the dictionary's own makeup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LibCore.Helpers;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LibPopulationEngine
{
  // Only index file is opened when object inistanciated
  public class PopulationBlocksIndex
  {
    string m_PopulationIndexFullFileName; // Index file full path

    // Only Loaded into memory
    Dictionary<PopulationBlockID, UInt32> m_PopulationBlocksIndex; // Dictionary to store blocks 
    public Dictionary<PopulationBlockID, UInt32> PopulationBlocksDictionary { get { return m_PopulationBlocksIndex; } }

    bool m_IsModified = false; // Dictionary has been modified (not used)
    bool m_IsReadOnly = true; // Index has been readonly

    public PopulationBlocksIndex(string a_PopulationIndexFullFileName, bool a_IsReadOnly)
    {
      m_PopulationIndexFullFileName = a_PopulationIndexFullFileName;
      m_IsReadOnly = a_IsReadOnly;
      // 360x180 longituds  = 64800
      m_PopulationBlocksIndex = new Dictionary<PopulationBlockID, uint>(64800);

      // The result of Load is not kept, so when the file is missing, empty or unreadable the empty
      // dictionary created above stays in place.
      this.Load();
    }

    public bool Load()
    {
      if (!FileHelper.IsExisting(m_PopulationIndexFullFileName))
      {
        if (m_IsReadOnly)
        {
          LibCore.Log.Error("The population index file " + m_PopulationIndexFullFileName + " cannot be opened.");
          return false;
        }

        // For a writable index an empty file is created so a later Save has a target, and the map
        // starts empty.
        FileHelper.CreateFileIfMissing(m_PopulationIndexFullFileName);
        return true;
      }

      if (FileHelper.FileSize(m_PopulationIndexFullFileName) == 0)
      {
        if (m_IsReadOnly)
        {
          LibCore.Log.Error("Cannot load a zero lenghth population Index file " + m_PopulationIndexFullFileName);
          return false;
        }
        return true;
      }


      try
      {
        System.IO.FileStream fileStream = new FileStream(m_PopulationIndexFullFileName, FileMode.OpenOrCreate, FileAccess.Read);
        BinaryFormatter formatter = new BinaryFormatter();
        // Only the index dictionary types may be read back from the file
        formatter.Binder = new IndexTypesBinder();
        object obj = formatter.Deserialize(fileStream);
        if (obj != null)
        {
          m_PopulationBlocksIndex = obj as Dictionary<PopulationBlockID, UInt32>;
        }
        fileStream.Close();

        return true;
      }
      catch (Exception)
      {
        LibCore.Log.Error("Error while loading Population data Index from " + m_PopulationIndexFullFileName);
      }

      return false;
    }

    public bool Save()
    {
      if (m_IsReadOnly)
      {
        LibCore.Log.Error("Cannot Save Population Index file that has been opened as ReadOnly: " +
                          m_PopulationIndexFullFileName);
        return false;
      }

      try
      {
        // FileMode.Create truncates an existing file, so every save writes the complete
        // dictionary, not just the entries added since the last save.
        System.IO.FileStream fileStream = new FileStream(m_PopulationIndexFullFileName, FileMode.Create, FileAccess.ReadWrite);
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Serialize(fileStream, m_PopulationBlocksIndex);
        fileStream.Flush();
        fileStream.Close();

        m_IsModified = false;
        return true;
      }
      catch (Exception e)
      {
        LibCore.Log.Error("Exception thrown while saving Population Index to a file " + m_PopulationIndexFullFileName, e);
      }
      return false;
    }

    public bool RegisterBlock(PopulationBlockID a_PopulationBlockID, uint a_BlockPosition)
    {
      bool result = false;

      try
      {
        // First check if it is alreadty contained and can be replaced
        if (m_PopulationBlocksIndex.ContainsKey(a_PopulationBlockID))
        {
          // A second registration for the same block replaces its offset, so the index points at
          // the most recently appended copy of that block.
          m_PopulationBlocksIndex[a_PopulationBlockID] = a_BlockPosition;
        }
        else
        {
          m_PopulationBlocksIndex.Add(a_PopulationBlockID, a_BlockPosition);
        }

        result = true;
      }
      catch (Exception)
      {
        result = false;
      }

      return result;
    }

    public uint GetBlockFilePosition(PopulationBlockID a_PopulationBlockID)
    {
      uint filePosition;
      if (m_PopulationBlocksIndex.TryGetValue(a_PopulationBlockID, out filePosition))
      {
        return filePosition;
      }
      // UInt32.MaxValue is the "not indexed" sentinel that PopulationDatabase.LoadBlock checks
      // before it seeks.
      return UInt32.MaxValue;
    }

    // Restricts deserialization to the types the index dictionary is made of
    sealed class IndexTypesBinder : SerializationBinder
    {
      /// <summary>
      /// The formatter calls this for every type named in the stream; throwing here makes
      /// Deserialize fail, which Load catches, logs and reports as false.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName)
      {
        Type type = Type.GetType(typeName + ", " + assemblyName, false);
        if (type == null || !IsAllowed(type))
        {
          throw new SerializationException("Unexpected type in population index: " + typeName);
        }
        return type;
      }

      /// <summary>
      /// Recursive check: arrays are judged by their element type, and generic types qualify only
      /// if they come from System.Collections.Generic and every type argument qualifies in turn, so
      /// Dictionary&lt;PopulationBlockID, UInt32&gt; passes while List&lt;string&gt; fails.
      /// </summary>
      static bool IsAllowed(Type type)
      {
        if (type.IsArray)
          return IsAllowed(type.GetElementType());
        if (type == typeof(PopulationBlockID) || type == typeof(UInt32))
          return true;
        if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
        {
          foreach (Type argument in type.GetGenericArguments())
          {
            if (!IsAllowed(argument))
              return false;
          }
          return true;
        }
        return false;
      }
    }

  }

}
