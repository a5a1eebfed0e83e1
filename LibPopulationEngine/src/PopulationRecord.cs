/*
 * Describes one packed 18-byte population record whose field offsets match the block's 18-byte
 * stride. LatLon holds two 16-bit offsets in ten-thousandths of a degree, with latitude in the
 * upper half and longitude in the lower half. Lat and Lon turn these into fractions that callers
 * add to the block's whole-degree base. GetPopulation sums the counts selected by
 * PopulationRaceEnum flags.
 */
using System;

namespace LibPopulationEngine
{
  [Flags]
  public enum PopulationRaceEnum
  {
      /// <summary>
      /// Each race uses its own bit, so flags can be combined; in GetPopulation, Total takes
      /// precedence over the others.
      /// </summary>
      White = 0x01,
      AfricanAmerican = 0x02,
      Hispanic = 0x04,
      Asian = 0x08,
      NativeAmerican = 0x10,
      Hawaiian = 0x20,
      Total = 0x80
  }


  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
  public struct PopulationRecord
  {
    // Each population record (18 bytes) represent population of a Ethnical/Racial class in a given location:
    // The maximum precision is 0.0001 deg latitude of longituge, which is approximately 11.2 meters of a ground.
    [System.Runtime.InteropServices.FieldOffset(0)]
    public UInt32 LatLon;         // => 4 bytes

    [System.Runtime.InteropServices.FieldOffset(4)]
    public UInt16 White;          // => 2 bytes
    [System.Runtime.InteropServices.FieldOffset(6)]
    public UInt16 AfricanAmerican;   // => 2 bytes
    [System.Runtime.InteropServices.FieldOffset(8)]
    public UInt16 Hispanic;          // => 2 bytes
    [System.Runtime.InteropServices.FieldOffset(10)]
    public UInt16 Asian;             // => 2 bytes
    [System.Runtime.InteropServices.FieldOffset(12)]
    public UInt16 NativeAmerican;    // => 2 bytes
    [System.Runtime.InteropServices.FieldOffset(14)]
    public UInt16 Hawaiian;          // => 2 bytes
    [System.Runtime.InteropServices.FieldOffset(16)]
    public UInt16 Total;          // => 2 bytes

    /// <summary>
    /// For example, LatLon 0x13880FA0 gives upper 0x1388 = 5000, so Lat is 0.5, and lower 0x0FA0 =
    /// 4000, so Lon is 0.4.
    /// </summary>
    public double Lat { get { return ((UInt16)(LatLon >> 16)) / 10000.0; } }
    public double Lon { get { return ((UInt16)(LatLon & 0xFFFF)) / 10000.0; } }

    public int GetPopulation(PopulationRaceEnum a_PopulationRaceFalgs)
    {
        // Total short-circuits, so Total|White returns Total alone rather than adding White to it.
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.Total) != 0)
            return Total;
        // For example, White|Asian with White 120 and Asian 30 returns 150, and no flags at all
        // returns 0.
        int retVal = 0;
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.White) != 0)
            retVal += White;
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.AfricanAmerican) != 0)
            retVal += AfricanAmerican;
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.Hispanic) != 0)
            retVal += Hispanic;
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.Asian) != 0)
            retVal += Asian;
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.NativeAmerican) != 0)
            retVal += NativeAmerican;
        if ((a_PopulationRaceFalgs & PopulationRaceEnum.Hawaiian) != 0)
            retVal += Hawaiian;

        return retVal;
    }
  }

}
