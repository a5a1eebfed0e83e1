/*
 * Derives a link's received signal level and fade margin from its parent RF path, reading both
 * power budgets afresh on every access.
 */
using System;

using LibCore.Units;
using LibCore.Interfaces;

using LibRadioEngineering;
using LibRadioEngineering.Calculators;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;

namespace LibRadioEngineering.Link
{
   [Serializable()]
   public class LinkBudget
   {
       protected IRF_Path m_ParentRfPath;

      public TxPowerBudget TxPowerBudget
      {
         get { return m_ParentRfPath.Transmitter.PowerBudget; }
      }

      public RxPowerBudget RxPowerBudget
      {
         get { return m_ParentRfPath.Receiver.PowerBudget; }
      }

      public dB RxSignalLevel
      {
          // Adds both budget totals, then subtracts the free-space loss between the two radio
          // locations at the transmitter's assigned frequency. For example, totals of 40 dBm and
          // 10 dB with 100 dB of loss give -50, and a -90 sensitivity then gives a 40 dB fade
          // margin.
          get { return (dBm)this.TxPowerBudget.Total + (dBm)this.RxPowerBudget.Total - PathLoss.GetFreeSpaceLoss(m_ParentRfPath.Transmitter.FrequencyAssigned, m_ParentRfPath.Transmitter.RadioLatLon, m_ParentRfPath.Receiver.RadioLatLon); }
      }

      /// <summary>
      /// RSL - sensitivity or in other words
      /// is the difference from specified receiver 
      /// Rx sensitivity
      /// </summary>
      public dB FadeMargin
      {
          get { return RxSignalLevel - this.RxPowerBudget.Sensitivity; }
      }

      public LinkBudget(IRF_Path a_RfPath)
      {
          m_ParentRfPath = a_RfPath;
      }

   }
}
