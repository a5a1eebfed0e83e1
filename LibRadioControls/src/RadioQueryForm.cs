/*
 * Hosts a docked RadioQueryControl in a resizable tool window and exposes the control's queried
 * radios, band and edited definition as read-only results. The second constructor hands a country
 * and band to the control after designer setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LibRadioEngineering;
using LibPropagation;
using LibRadioEngineering.Interfaces;
using LibMapPoint;
using LibCore.Data;
using LibCore.Interfaces;
using LibRCGatewayShared;

namespace LibRadioControls
{
    public partial class RadioQueryForm : Form
    {
        public List<IRadio> QueriedRadios
        {
            get
            {
                return m_RadioQueryControl.QueriedRadios;
            }
        }

        public RadioQueryForm()
        {
            InitializeComponent();

            Initialize();
        }

        public RadioQueryForm(string a_Country, Band a_Band)
        {
            InitializeComponent();

            Initialize();

            // Runs after InitializeComponent so the control already exists when it receives the
            // country and band.
            m_RadioQueryControl.Initialize(a_Country, a_Band);
        }

        private void Initialize()
        {
        }

        public UserQueryDefinition GetUserQueryDefinition()
        {
            // Returns null when the edit object is null or is not a UserQueryDefinition.
            return m_RadioQueryControl.EditObject as UserQueryDefinition;
        }

        public Band Band
        {
            get
            {
                return m_RadioQueryControl.Band;
            }
        }

        private void m_RadioQueryControl_Load(object sender, EventArgs e)
        {
            m_RadioQueryControl.ResetText();
        }
    }
}
