/*
 * Lets the user pick one frequency band for a MacroPropagationStudy and choose whether the study
 * holds matrices and contours. Assigning the study, through the constructor or the property,
 * copies its band and flags into the check boxes via InitializeUI. All nine band boxes share
 * OnCheckedChangedEvent. It clears every box, re-checks the clicked one, maps it to a BandType,
 * has the study defaults build a default radio for that band, and reloads the radio editor. The
 * matrix and contour boxes write their state both to user settings and to the study.
 */
namespace LibRadioControls {
    using System;
    using System.Windows.Forms;

    using LibCore;

    using LibCore.Data;

    using LibPropagation;

    public partial class BandSelectorWizardPage : DevExpress.XtraEditors.XtraUserControl {
        private MacroPropagationStudy m_MacroPropagationStudy;
        /// <summary>
        /// Re-entrancy guard. ClearAllBands and the re-check inside OnCheckedChangedEvent fire
        /// CheckedChanged on the same handler, and this flag makes those nested calls return at
        /// once.
        /// </summary>
        private bool m_InOnCheckedChangedEvent;

        public BandSelectorWizardPage() {
            InitializeComponent();
        }
        public BandSelectorWizardPage(MacroPropagationStudy a_MacroPropagationStudy) {
            InitializeComponent();
            MacroPropagationStudy = a_MacroPropagationStudy;
        }

        public MacroPropagationStudy MacroPropagationStudy {
            get {
                return m_MacroPropagationStudy;
            }
            // The value must be non-null, because InitializeUI reads its Band straight away.
            set {
                m_MacroPropagationStudy = value;
                InitializeUI();
            }
        }

        /// <summary>
        /// With no study, this reads as false and writes are dropped; IsStudyContainsContours
        /// behaves the same way.
        /// </summary>
        public bool IsStudyContainsMatrices {
            get {
                if (m_MacroPropagationStudy == null) {
                    return false;
                }
                return m_MacroPropagationStudy.IsStudyWithMatrices;
            }
            set {
                if (m_MacroPropagationStudy != null) {
                    m_MacroPropagationStudy.IsStudyWithMatrices = value;
                }
            }
        }

        public bool IsStudyContainsContours {
            get {
                if (m_MacroPropagationStudy == null) {
                    return false;
                }
                return m_MacroPropagationStudy.IsStudyWithContours;
            }
            set {
                if (m_MacroPropagationStudy != null) {
                    m_MacroPropagationStudy.IsStudyWithContours = value;
                }
            }
        }

        private void ClearAllBands() {
            m_AMBandCheckEdit.Checked = false;
            m_FMBandCheckEdit.Checked = false;
            m_TVBandCheckEdit.Checked = false;
            m_VHFLoBandCheckEdit.Checked = false;
            m_VHFHiBandCheckEdit.Checked = false;
            m_UHFBandCheckEdit.Checked = false;
            m_800BandCheckEdit.Checked = false;
            m_MWBandCheckEdit.Checked = false;
            m_AllBandsCheckEdit.Checked = false;
        }

        /// <summary>
        /// Acts as a radio group. Whichever box raised the event ends up as the only checked box,
        /// even when the user was unchecking it.
        /// </summary>
        private void OnCheckedChangedEvent(object sender,EventArgs e) {
            if (m_MacroPropagationStudy == null) {
                return;
            }
            if (m_InOnCheckedChangedEvent) {
                return;
            }

            m_InOnCheckedChangedEvent = true;

            DevExpress.XtraEditors.CheckEdit CheckEdit = sender as DevExpress.XtraEditors.CheckEdit;
            if (CheckEdit == null) {
                return;
            }

            // Must run while the guard is set; otherwise each cleared box would re-enter this
            // handler.
            ClearAllBands();

            CheckEdit.Checked = true;
            Band Band = Band.Empty;
            if (CheckEdit == m_AMBandCheckEdit) {
                Band.BandType = BandType.BAND_AM;
            } else if (CheckEdit == m_FMBandCheckEdit) {
                Band.BandType = BandType.BAND_FM;
            } else if (CheckEdit == m_TVBandCheckEdit) {
                Band.BandType = BandType.BAND_TV;
            } else if (CheckEdit == m_VHFLoBandCheckEdit) {
                Band.BandType = BandType.BAND_VHFLO;
            } else if (CheckEdit == m_VHFHiBandCheckEdit) {
                Band.BandType = BandType.BAND_VHFHI;
            } else if (CheckEdit == m_UHFBandCheckEdit) {
                Band.BandType = BandType.BAND_UHF;
            } else if (CheckEdit == m_800BandCheckEdit) {
                Band.BandType = BandType.BAND_800;
            } else if (CheckEdit == m_MWBandCheckEdit) {
                Band.BandType = BandType.BAND_MW;
            } else if (CheckEdit == m_AllBandsCheckEdit) {
                Band.BandType = BandType.All;
            }

            // The guard is lowered before the study update, so only the box toggling above is
            // shielded.
            m_InOnCheckedChangedEvent = false;

            // Replaces the default radio for the new band; the editor is then re-pointed at the
            // defaults so it shows that radio.
            m_MacroPropagationStudy.PropagationStudyDefaults.SetBandAndCreateDefaultRadioForBand(Band);
            m_DefaultRadioEditor.IntroduceThroughParentObject(m_MacroPropagationStudy.PropagationStudyDefaults,"NewRadio");
        }

        /// <summary>
        /// Each box is checked by testing its band flag against the study's band type, so a band
        /// type with several bits set checks several boxes. Each assignment that changes a box
        /// fires its CheckedChanged handler, because the study is already set and the guard is
        /// down.
        /// </summary>
        private void InitializeUI() {
            Band Band = m_MacroPropagationStudy.Band;
            m_AMBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_AM) != 0);
            m_FMBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_FM) != 0);
            m_TVBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_TV) != 0);
            m_VHFLoBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_VHFLO) != 0);
            m_VHFHiBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_VHFHI) != 0);
            m_UHFBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_UHF) != 0);
            m_800BandCheckEdit.Checked = ((Band.BandType & BandType.BAND_800) != 0);
            m_MWBandCheckEdit.Checked = ((Band.BandType & BandType.BAND_MW) != 0);
            m_AllBandsCheckEdit.Checked = ((Band.BandType & BandType.All) != 0);

            m_DefaultRadioEditor.IntroduceThroughParentObject(m_MacroPropagationStudy.PropagationStudyDefaults, "NewRadio");

            // Changing these boxes fires their handlers, which write the same values back to user
            // settings and to the study.
            m_AddMatrixCheckEdit.Checked = IsStudyContainsMatrices;
            m_AddContourCheckEdit.Checked = IsStudyContainsContours;

        }

        private void m_NavBarControl_Resize(object sender,EventArgs e) {
            // Leaves 32 pixels of the nav bar for the group header, so a client height of 311
            // gives the container 279.
            m_NavBarGroupControlContainer.Height = m_NavBarControl.ClientSize.Height - 32;
        }

        private void m_AddMatrixCheckEdit_CheckedChanged(object sender,EventArgs e) {
            // Stores the choice as a user setting as well as on the current study.
            AppSettings.Set(AppSettingsTypeEnum.User,"MacroPropagationStudy.IsStudyContainingMatrices",m_AddMatrixCheckEdit.Checked);
            IsStudyContainsMatrices = m_AddMatrixCheckEdit.Checked;
        }

        private void m_AddContourCheckEdit_CheckedChanged(object sender,EventArgs e) {
            AppSettings.Set(AppSettingsTypeEnum.User,"MacroPropagationStudy.IsStudyContainingContours",m_AddContourCheckEdit.Checked);
            IsStudyContainsContours = m_AddContourCheckEdit.Checked;
        }
    }
}
