using System;

using LibCore;
using LibCore.Units;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Interfaces;

using LibRasterEngine;

using LibRadioDatabases;

using LibRadioEngineering;
using LibRadioEngineering.Interfaces;


using LibPointCollections;
using LibPointCollections.Geo;


namespace LibPropagation {
    /// <summary>
    /// Provides propagation helper functions
    /// </summary>
    public class PropagationHelper {

        #region Egli Propagation Model

        /// <summary>
        /// Returns the Free Space Loss for the specified distance and specified frequency
        /// </summary>
        /// <param name="a_DistanceInKm">Distance</param>
        /// <param name="a_FrequencyInMHz">Frequency</param>
        /// <returns>Free Space Loss in dB</returns>
        public static LibCore.Units.dB FreeSpaceLoss(LibCore.Units.Kilometer a_DistanceInKm, LibCore.Units.Megahertz a_FrequencyInMHz) {
            // Free-space loss with distance in km and frequency in MHz. Example: 10 km at 100 MHz
            // gives 20·log10(1000) + 32.5 = 92.5 dB. A zero distance or frequency gives negative
            // infinity.
            return (LibCore.Units.dB)((20 * Math.Log10(a_DistanceInKm.Value * a_FrequencyInMHz.Value)) + 32.5);
        }

        /// <summary>
        /// Calculates the Egli Loss for the provided distance and frequency.
        /// </summary>
        /// <param name="a_DistanceInKm">The distance between tx and rx</param>
        /// <param name="a_FrequencyInMHz">The frequency</param>
        /// <param name="a_TXHeight">TX Height</param>
        /// <param name="a_RXHeight">RX Height</param>
        /// <returns>Egli Loss</returns>
        /// <remarks><p><b>Notes:</b></p>
        /// <p>When using the Egli model, you must zero out the RXGain of the receiver
        /// as well as the rain and individually also the clutter height the tx and rx.</p></remarks>
        public static LibCore.Units.dB EgliLoss(LibCore.Units.Kilometer a_DistanceInKm, LibCore.Units.Megahertz a_FrequencyInMHz, LibCore.Units.Meter a_TXHeight, LibCore.Units.Meter a_RXHeight) {
            // The distance is converted to miles and the heights are in metres. Example: 1.609 km,
            // 100 MHz, heights 10 m and 2 m give 117 + 0 + 20·log10(5) ≈ 131 dB.
            return (LibCore.Units.dB)(117.0 + 40.0 * Math.Log10(a_DistanceInKm.Value / 1.609) + 20.0 * Math.Log10(a_FrequencyInMHz.Value / (a_TXHeight.Value * a_RXHeight.Value)));
        }

        #endregion

        #region Field Strength

        /// <summary>
        /// Calculates the Field Strength with exponent 2
        /// </summary>
        /// <param name="a_ERPInWatt">Effective Radiated Power</param>
        /// <param name="a_DistanceInKm">Distance</param>
        /// <param name="a_FrequencyInMHz">Frequency</param>
        /// <returns>Field Strength in dB(µV/m)</returns>
        public static LibCore.Units.dBµ FieldStrengthWithFreeSpaceLoss
            (LibCore.Units.Watt a_ERPInWatt
            , LibCore.Units.Kilometer a_DistanceInKm
            , LibCore.Units.Megahertz a_FrequencyInMHz
            ) {

            // Zero or negative power is returned as 0 dBµ instead of passing a non-positive value
            // to the logarithm.
            if (a_ERPInWatt.Value <= 0) {
                return (LibCore.Units.dBµ)0.0;
            } else if (a_DistanceInKm.Value <= 0) {
                // At zero or negative distance the power is converted directly, which avoids
                // dividing by zero.
                return LibCore.Units.dBµ.Convert(a_ERPInWatt, a_FrequencyInMHz);
            } else {
                // This is free-space field strength with the inverse square of distance. Example:
                // 1000 W at 10 km gives 10·log10(10) + 72.57 = 82.57 dBµ.
                return (LibCore.Units.dBµ)(10 * Math.Log10(a_ERPInWatt.Value / (a_DistanceInKm.Value * a_DistanceInKm.Value)) + 72.57);
            }
        }

        /// <summary>
        /// Computes the distance for a specified field strength.  Return NaN if distance can not be calculated.
        /// </summary>
        /// <param name="a_ERPInWatt">Effective Radiated Power</param>
        /// <param name="a_FieldStrengthAtDistance">Field strength</param>
        /// <returns>Distance in km.</returns>
        public static LibCore.Units.Kilometer DistanceToFieldStrengthWithFreeSpaceLoss(LibCore.Units.Watt a_ERPInWatt, LibCore.Units.dBµ a_FieldStrengthAtDistance) {
            if (a_ERPInWatt.Value <= 0) {
                return (LibCore.Units.Kilometer)double.NaN;
            }
            // This is the inverse of the formula above. Example: 1000 W and 82.57 dBµ give
            // 10^((72.57 + 30 − 82.57)/20) = 10 km.
            return (LibCore.Units.Kilometer)(Math.Pow(10.0, (72.57 + 10.0 * Math.Log10(a_ERPInWatt.Value) - a_FieldStrengthAtDistance.Value) / 20));
        }

        #endregion
    }
}
