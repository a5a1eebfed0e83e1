/*
 * Computes free-space path loss in dB, either from a frequency and a distance or from two points
 * whose ellipsoidal distance is measured first.
 */
using System;
using LibCore.Geo;
using LibCore.Units;

namespace LibRadioEngineering.Calculators
{
  [Serializable]
  public sealed class PathLoss
  {
    private PathLoss()
    {
    }

    static public dB GetFreeSpaceLoss(Megahertz a_Frequency, LatLon a_TransmitterLatLon, LatLon a_ReceiverLatLon)
    {
      Kilometer l_PathLength = GeoCalc.GetDistance(a_TransmitterLatLon, a_ReceiverLatLon, GeoCalcMethodEnum.Ellipsoid);
      return GetFreeSpaceLoss(a_Frequency, l_PathLength);
    }

    static public dB GetFreeSpaceLoss(Megahertz a_Frequency, Kilometer a_PathLength)
    {
      // Frequency is in MHz and distance in km, so 100 MHz over 10 km gives 32.45 + 40 + 20 =
      // 92.45 dB.
      dB l_Loss = 32.45 + 20.0 * Math.Log10(a_Frequency.Value) + 20.0 * Math.Log10(a_PathLength.Value);

      return l_Loss;
    }
  }
}
