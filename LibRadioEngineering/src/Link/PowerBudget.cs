/*
 * Abstract base for a link power budget: an antenna gain plus five component losses, all kept in
 * one value-type struct. Because the struct copies on assignment, editing can be rolled back.
 * Calls to BeginEdit, EndEdit and CancelEdit outside the matching mode do nothing. Per-property
 * error messages are kept in a table that the IDataErrorInfo members read. Totals are computed on
 * each read and are virtual, so subclasses can add terms.
 */
using System;
using System.Collections;
using System.Drawing.Design;

using LibCore;
using LibCore.Units;

namespace LibRadioEngineering.Link
{
	[Serializable]
    public abstract class PowerBudget : System.ComponentModel.IEditableObject, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// A struct so that assigning it copies every field. The backup and restore in the edit
        /// methods depend on that copy.
        /// </summary>
        protected struct PowerBudgetData
        {
            public dBd		m_AntennaGain;
            public dB		m_CableLoss;
            public dB		m_ConnectorLoss;
            public dB		m_JumperLoss;
            public dB		m_DuplexerLoss;
            public dB		m_CavityLoss;
        }

        /// <summary>
        /// This is used in cases where we should restore the original values
        /// instead of Applying the changes.
        /// </summary>
        protected PowerBudgetData	BackupData;
        protected PowerBudgetData	Data = new PowerBudgetData();
		protected bool				m_InEditMode;

		// Error Reporting Support
		protected Hashtable			m_ErrorProviderStrings = new Hashtable();

        #region Methods

		public PowerBudget()
        {
            Data.m_AntennaGain = 0.0;
            Data.m_CableLoss = 0.0;
            Data.m_ConnectorLoss = 0.0;
            Data.m_JumperLoss = 0.0;
            Data.m_DuplexerLoss = 0.0;
            Data.m_CavityLoss = 0.0;
        }

        /// <summary>
        /// Only checks that the text begins with the current culture's negative sign. For example,
        /// "-1.5" passes, while "1.5" or " -1.5" throws. The number itself is not parsed here.
        /// </summary>
        protected void ValidateLossString(string a_LossString)
        {
            if (!a_LossString.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign))
            {
                FormatException ex = new FormatException("Loss must be a negative value.");
                Log.Error("Throwing FormatException in ValidateLossString().", ex);
                throw ex;
            }
        }

        /// <summary>
        /// IEditableObject
        /// </summary>
        public virtual void BeginEdit()
        {
            // The guard keeps a second BeginEdit from overwriting the snapshot with values that
            // are already edited.
            if (!m_InEditMode)
            {
                BackupData = Data;
                m_InEditMode = true;
            }
        }

        /// <summary>
        /// IEditableObject
        /// </summary>
        public virtual void EndEdit()
        {
            if (m_InEditMode)
            {
                // Committing keeps the current Data and resets the snapshot to a default struct.
                BackupData = new PowerBudgetData();
                m_InEditMode = false;
            }
        }

        /// <summary>
        /// IEditableObject
        /// </summary>
        public virtual void CancelEdit()
        {
            if (m_InEditMode)
            {
                // Restores all six fields at once from the copy taken in BeginEdit.
                Data = BackupData;
                m_InEditMode = false;
            }
        }

		/// <summary>
		/// IDataErrorInfo
		/// </summary>
		public string this[string a_PropertyName]
		{ 
			get 
			{
				// Hashtable returns null for a missing key, so a property with no recorded error
				// yields null.
				return m_ErrorProviderStrings[a_PropertyName] as string;
			}
		}

		/// <summary>
		/// IDataErrorInfo
		/// </summary>
		public string Error
		{
			get 
			{
				string result = string.Empty;
				// Each entry becomes "name: message" followed by a newline. With no errors the
				// result is an empty string. Hashtable order is not defined.
				foreach (DictionaryEntry each in m_ErrorProviderStrings)
				{
					result += each.Key + ": " + each.Value + "\n";
				}

				return result; 
			}
		}

		#endregion Methods

		#region Properties

		public virtual Watt Total
        {
            // Losses are stored as negative dB, so adding their sum is applied to the antenna
            // gain in dB and the result is then read as dBm and converted to watts.
            get { return (Watt)(dBm)((dB)Data.m_AntennaGain + TotalLoss); }
        }

        public virtual dB TotalLoss
        {
            get
            {
                // A plain sum of the five losses. With losses entered as negatives, -2 + -0.5 + 0
                // + 0 + -1 gives -3.5 dB.
                return	Data.m_CableLoss + 
                        Data.m_ConnectorLoss + Data.m_JumperLoss + 
                        Data.m_DuplexerLoss + Data.m_CavityLoss;
            }
        }

        public dBd AntennaGain
        {
            get { return Data.m_AntennaGain; }
			set	{ Data.m_AntennaGain = value; }
        }

        public dB CableLoss
        {
			get	{ return Data.m_CableLoss; }
			set { Data.m_CableLoss = value; }
        }

        public dB ConnectorLoss
        {
            get { return Data.m_ConnectorLoss; }
            set { Data.m_ConnectorLoss = value; }
        }

        public dB JumperLoss
        {
            get { return Data.m_JumperLoss; }
            set { Data.m_JumperLoss = value; }
        }

        public dB DuplexerLoss
        {
            get { return Data.m_DuplexerLoss; }
            set { Data.m_DuplexerLoss = value; }
        }

        public dB CavityLoss
        {
            get { return Data.m_CavityLoss; }
            set { Data.m_CavityLoss = value; }
        }

        #endregion Properties
    }
}
