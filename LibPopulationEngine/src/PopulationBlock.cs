using System.Collections.Generic;
using LibCore.Helpers;

namespace LibPopulationEngine
{
  // Sequencial Block of PopulationRecords
  public partial class PopulationBlock : IEnumerable<PopulationRecord>
  {
    // Each PopulationRecord is 18 bytes long (see fields layout)
    const int c_PopulationRecordSize = 18;

    //======= DATA ==========
    // Data Block that represent entire DataBlock in Uncompressed formm
    byte[] m_DataBlock = null;

    // Number of records within the block
    public int NumRecords
    {
      // Any trailing bytes beyond a whole multiple of 18 are ignored; a null buffer counts as zero
      // records.
      get { return m_DataBlock == null ? 0 : m_DataBlock.Length / c_PopulationRecordSize; }
    }
    public byte[] DataBlock
    {
      get { return m_DataBlock; }
    }

    //======= METHODS ======

    // Constructor to open 
    public PopulationBlock(byte[] a_PopulationDataBlock)
    {
      // A wrongly sized buffer is only logged and still kept, so NumRecords then rounds down to
      // whole records.
      if (a_PopulationDataBlock == null || (a_PopulationDataBlock.Length % c_PopulationRecordSize) != 0)
      {
        LibCore.Log.Error("ERROR: Incorrect population block size!");
      }
      m_DataBlock = a_PopulationDataBlock;
    }
    public PopulationBlock(string a_FulleFileName)
    {
      m_DataBlock = FileHelper.ReadBinary(a_FulleFileName);

      if (m_DataBlock == null || (m_DataBlock.Length % c_PopulationRecordSize) != 0)
      {
        // Unlike the byte-array constructor, a bad file leaves the block empty so it enumerates
        // nothing.
        m_DataBlock = null;
        LibCore.Log.Error("ERROR: Incorrect population block size!");
      }
    }

    public IEnumerator<PopulationRecord> GetEnumerator()
    {
      // Records are produced lazily, one 18-byte slice per index, in file order.
      int numRecords = NumRecords;
      for (int i = 0; i < numRecords; i++)
      {
        yield return GetPopulationRecord(i);
      }
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
