/*
 * Extends the shared power budget with receiver sensitivity and a multicoupler loss, which is
 * added to the base total loss. The receiver values live in one struct, so BeginEdit snapshots
 * them by plain assignment, CancelEdit restores the snapshot and EndEdit discards it. Each of
 * these steps runs before the call passes on to the base class for its own data.
 */
using System;
using System.Drawing.Design;

using LibCore;
using LibCore.Helpers;
using LibCore.Units;
using LibCore.Data;
using LibRadioEngineering;

namespace LibRadioEngineering.Link
{
  [Serializable]
  public class RxPowerBudget : PowerBudget
  {
    protected RxPowerBudgetData RxData = new RxPowerBudgetData();

    protected RxPowerBudgetData RxBackupData;

    public RxPowerBudget()
    {
      RxData.m_Sensitivity = 0;
      RxData.m_MultiCouplerLoss = 0;
    }

    public override dB TotalLoss
    {
      // A base loss of 3 dB plus a multicoupler loss of 2 dB gives 5 dB.
      get { return base.TotalLoss + RxData.m_MultiCouplerLoss; }
    }

    public dBm Sensitivity
    {
      get { return RxData.m_Sensitivity; }
      set { RxData.m_Sensitivity = value; }
    }

    public dB MultiCouplerLoss
    {
      get { return RxData.m_MultiCouplerLoss; }
      set { RxData.m_MultiCouplerLoss = value; }
    }

    public override void BeginEdit()
    {
      if (!m_InEditMode)
      {
        RxBackupData = RxData;
      }

      base.BeginEdit();
    }

    public override void EndEdit()
    {
      if (m_InEditMode)
      {
        RxBackupData = new RxPowerBudgetData();
      }

      base.EndEdit();
    }

    public override void CancelEdit()
    {
      if (m_InEditMode)
      {
        RxData = RxBackupData;
      }

      base.CancelEdit();
    }

    protected struct RxPowerBudgetData
    {
      public dBm m_Sensitivity;

      public dB m_MultiCouplerLoss;
    }
  }
}
