using System;

using LibCore;
using LibCore.Units;

namespace LibRadioEngineering.Link
{
	/// <summary>
    /// NOTE: All Getters and Setters should pass a Data member.
    /// This way, we will always have access to the Backup data if editing.
    /// </summary>
	[Serializable]
    public class TxPowerBudget : PowerBudget
    {
        /// <summary>
        /// A separate struct, because the derived values can't be added to the base struct. It
        /// needs its own backup, kept in step with the base.
        /// </summary>
        protected struct TxPowerBudgetData
        {
            public Watt	m_Power;
            public dB	m_CombinerLoss;
        }

        protected TxPowerBudgetData	TxBackupData;
        protected TxPowerBudgetData TxData = new TxPowerBudgetData();

        #region Methods

        public TxPowerBudget() : base()
        {
            TxData.m_Power = 0.0;
            TxData.m_CombinerLoss = 0.0;
        }

        public override void BeginEdit()
        {
            // The flag is checked before base.BeginEdit sets it. Calling the base first would skip
            // this snapshot.
            if (!m_InEditMode)
			{
                TxBackupData = TxData;
			}

            // Call base method to set /m_InEditMode and back up the base data.
            base.BeginEdit();
        }
        public override void EndEdit()
        {
            // Must run before base.EndEdit clears m_InEditMode.
            if (m_InEditMode)
                TxBackupData = new TxPowerBudgetData();

            // Call base method to clear out the base data for edit mode.
            base.EndEdit();
        }
        public override void CancelEdit()
        {
            // Restored before the base call, because the base call clears the edit flag that
            // guards this line.
            if (m_InEditMode)
                TxData = TxBackupData;

            // Call base class method to restore the base data.
            base.CancelEdit();
        }

        #endregion Methods

        #region Properties

        public override Watt Total
        {
            // Adds the transmitter power in watts to the base total, which TotalLoss lowers
            // through the override below.
            get { return base.Total + TxData.m_Power; }
        }

        public override dB TotalLoss
        {
            get { return base.TotalLoss + TxData.m_CombinerLoss; }
        }

        public Watt Power
        {
            get { return TxData.m_Power; }
            set { TxData.m_Power = value; }
        }

        public string PowerDisplay
        {
            get { return TxData.m_Power.ToString(); }
            set
			{
				string s_Power = "PowerDisplay";
				try
				{
					// On a parse failure the old power is kept and the message is stored under the
					// property name for IDataErrorInfo.
					TxData.m_Power = Watt.Parse(value);
					m_ErrorProviderStrings.Remove(s_Power);
				}
				catch(Exception ex)
				{
					Log.Error("Caught exception while parsing Power.", ex);
					// The key must match the property name, because the indexer looks errors up by
					// that name.
					m_ErrorProviderStrings[s_Power] = ex.Message;
				}
			}
        }

        public dB CombinerLoss
        {
            get { return TxData.m_CombinerLoss; }
            set { TxData.m_CombinerLoss = value; }
        }

        public string CombinerLossDisplay
        {
            get { return TxData.m_CombinerLoss.ToString(); }
            set
			{
				string s_CombinerLoss = "CombinerLossDisplay";
				try
				{
					TxData.m_CombinerLoss = dB.Parse(value);
					// The error entry is removed only after a successful parse, so a fixed value
					// clears its message.
					m_ErrorProviderStrings.Remove(s_CombinerLoss);
				}
				catch(Exception ex)
				{
					Log.Error("Caught exception while parsing Combiner Loss.", ex);
					m_ErrorProviderStrings[s_CombinerLoss] = ex.Message;
				}
			}
        }

        #endregion Properties
    }
}
