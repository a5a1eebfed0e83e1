/*
 * Reads population records by index out of the block's byte buffer.
 */
using System;

namespace LibPopulationEngine
{
  public partial class PopulationBlock
  {
    // Record i is the 18-byte slice at i * c_PopulationRecordSize, laid out as PopulationRecord's
    // field offsets (little-endian).
    public PopulationRecord GetPopulationRecord(int a_Index)
    {
      // There is no bounds check: index 2 reads bytes 36 to 53, and BitConverter throws when the
      // slice runs past the end of the buffer or the index is negative.
      int offset = a_Index * c_PopulationRecordSize;

      PopulationRecord record = new PopulationRecord();
      // The first 4 bytes hold LatLon as one UInt32, followed by seven UInt16 counts.
      record.LatLon = BitConverter.ToUInt32(m_DataBlock, offset);
      record.White = BitConverter.ToUInt16(m_DataBlock, offset + 4);
      record.AfricanAmerican = BitConverter.ToUInt16(m_DataBlock, offset + 6);
      record.Hispanic = BitConverter.ToUInt16(m_DataBlock, offset + 8);
      record.Asian = BitConverter.ToUInt16(m_DataBlock, offset + 10);
      record.NativeAmerican = BitConverter.ToUInt16(m_DataBlock, offset + 12);
      record.Hawaiian = BitConverter.ToUInt16(m_DataBlock, offset + 14);
      record.Total = BitConverter.ToUInt16(m_DataBlock, offset + 16);
      return record;
    }
  }
}
