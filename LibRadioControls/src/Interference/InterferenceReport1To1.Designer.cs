namespace LibRadioControls.Interference
{
    public class InterferenceReport1To1 : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private System.Windows.Forms.BindingSource m_BindingSource;
        private DevExpress.XtraReports.UI.XRLabel lblPropFrequency;
        private DevExpress.XtraReports.UI.XRLabel lblProposed;
        private DevExpress.XtraReports.UI.XRLabel m_PropFrequency;
        private DevExpress.XtraReports.UI.XRLabel lblPropERP;
        private DevExpress.XtraReports.UI.XRLabel lblPropModulation;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRPictureBox m_MapIxCaused;
        private DevExpress.XtraReports.UI.XRPictureBox m_MapIxReceived;
        private DevExpress.XtraReports.UI.XRLabel m_PropERP;
        private DevExpress.XtraReports.UI.XRLabel m_PropModulation;
        private DevExpress.XtraReports.UI.XRLabel m_PropAntennaHeight;
        private DevExpress.XtraReports.UI.XRLabel lblPropAntennaHeight;
        private DevExpress.XtraReports.UI.XRLabel m_PropGroundElevation;
        private DevExpress.XtraReports.UI.XRLabel lblPropElevation;
        private DevExpress.XtraReports.UI.XRLabel m_PropLon;
        private DevExpress.XtraReports.UI.XRLabel lblPropLon;
        private DevExpress.XtraReports.UI.XRLabel m_PropLat;
        private DevExpress.XtraReports.UI.XRLabel lblPropLat;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingAntennaHeight;
        private DevExpress.XtraReports.UI.XRLabel lblExistingAntennaHeight;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingGroundElevation;
        private DevExpress.XtraReports.UI.XRLabel lblExistingElevation;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingLon;
        private DevExpress.XtraReports.UI.XRLabel lblExistingLon;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingLat;
        private DevExpress.XtraReports.UI.XRLabel lblExistingLat;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingERP;
        private DevExpress.XtraReports.UI.XRLabel lblExistingERP;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingModulation;
        private DevExpress.XtraReports.UI.XRLabel lblExistingModulation;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingFrequency;
        private DevExpress.XtraReports.UI.XRLabel lblExistingFrequency;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel lblExisting;
        private DevExpress.XtraReports.UI.XRLabel lblIxReceived;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLabel lblDeltaFreq;
        private DevExpress.XtraReports.UI.XRLabel lblDistance;
        private DevExpress.XtraReports.UI.XRLabel lblExistingCallsign;
        private DevExpress.XtraReports.UI.XRLabel m_IxReceived;
        private DevExpress.XtraReports.UI.XRLabel m_IxCaused;
        private DevExpress.XtraReports.UI.XRLabel m_DeltaFrequency;
        private DevExpress.XtraReports.UI.XRLabel m_Distance;
        private DevExpress.XtraReports.UI.XRLabel lblIxCaused;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLabel m_ExistingCallsign;
        private DevExpress.XtraReports.UI.XRPageInfo m_PageInfo;
        private DevExpress.XtraReports.UI.XRLabel lblPropAntennaMake;
        private DevExpress.XtraReports.UI.XRLabel m_PropCallsign;
        private DevExpress.XtraReports.UI.XRLabel lblPropCallsign;
        private DevExpress.XtraReports.UI.XRLabel lblPropAntennaPattern;
        private DevExpress.XtraReports.UI.XRLabel lblPropAntennaModel;
        private DevExpress.XtraReports.UI.XRLabel m_PropAntennaPattern;
        private DevExpress.XtraReports.UI.XRLabel m_PropAntennaMake;
        private DevExpress.XtraReports.UI.XRLabel m_PropAntennaModel;
        private System.ComponentModel.IContainer components;

        public InterferenceReport1To1()
        {
            Initialize();
        }
        public InterferenceReport1To1(System.Collections.Generic.List<TwoInterferingRadios> a_DataSource)
        {
            Initialize();
            this.m_BindingSource.DataSource = a_DataSource;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void Initialize()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.m_PropAntennaPattern = new DevExpress.XtraReports.UI.XRLabel();
            this.m_BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_PropAntennaMake = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropAntennaModel = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropAntennaPattern = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropAntennaModel = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropAntennaMake = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropCallsign = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropCallsign = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingCallsign = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.lblIxCaused = new DevExpress.XtraReports.UI.XRLabel();
            this.lblIxReceived = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.lblDeltaFreq = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDistance = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingCallsign = new DevExpress.XtraReports.UI.XRLabel();
            this.m_IxReceived = new DevExpress.XtraReports.UI.XRLabel();
            this.m_IxCaused = new DevExpress.XtraReports.UI.XRLabel();
            this.m_DeltaFrequency = new DevExpress.XtraReports.UI.XRLabel();
            this.m_Distance = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingAntennaHeight = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingAntennaHeight = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingGroundElevation = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingElevation = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingLon = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingLon = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingLat = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingLat = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingERP = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingERP = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingModulation = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingModulation = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ExistingFrequency = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExistingFrequency = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.lblExisting = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropAntennaHeight = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropAntennaHeight = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropGroundElevation = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropElevation = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropLon = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropLon = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropLat = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropLat = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropERP = new DevExpress.XtraReports.UI.XRLabel();
            this.m_PropModulation = new DevExpress.XtraReports.UI.XRLabel();
            this.m_MapIxCaused = new DevExpress.XtraReports.UI.XRPictureBox();
            this.m_MapIxReceived = new DevExpress.XtraReports.UI.XRPictureBox();
            this.m_PropFrequency = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropERP = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropModulation = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.lblProposed = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPropFrequency = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.m_PageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_PropAntennaPattern,
            this.m_PropAntennaMake,
            this.m_PropAntennaModel,
            this.lblPropAntennaPattern,
            this.lblPropAntennaModel,
            this.lblPropAntennaMake,
            this.m_PropCallsign,
            this.lblPropCallsign,
            this.m_ExistingCallsign,
            this.xrLine4,
            this.lblIxCaused,
            this.lblIxReceived,
            this.xrLine3,
            this.lblDeltaFreq,
            this.lblDistance,
            this.lblExistingCallsign,
            this.m_IxReceived,
            this.m_IxCaused,
            this.m_DeltaFrequency,
            this.m_Distance,
            this.m_ExistingAntennaHeight,
            this.lblExistingAntennaHeight,
            this.m_ExistingGroundElevation,
            this.lblExistingElevation,
            this.m_ExistingLon,
            this.lblExistingLon,
            this.m_ExistingLat,
            this.lblExistingLat,
            this.m_ExistingERP,
            this.lblExistingERP,
            this.m_ExistingModulation,
            this.lblExistingModulation,
            this.m_ExistingFrequency,
            this.lblExistingFrequency,
            this.xrLine2,
            this.lblExisting,
            this.m_PropAntennaHeight,
            this.lblPropAntennaHeight,
            this.m_PropGroundElevation,
            this.lblPropElevation,
            this.m_PropLon,
            this.lblPropLon,
            this.m_PropLat,
            this.lblPropLat,
            this.m_PropERP,
            this.m_PropModulation,
            this.m_MapIxCaused,
            this.m_MapIxReceived,
            this.m_PropFrequency,
            this.lblPropERP,
            this.lblPropModulation,
            this.xrLine1,
            this.lblProposed,
            this.lblPropFrequency});
            this.Detail.Height = 792;
            this.Detail.Name = "Detail";
            this.Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            // 
            // m_PropAntennaPattern
            // 
            this.m_PropAntennaPattern.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaPattern")});
            this.m_PropAntennaPattern.Location = new System.Drawing.Point(142, 317);
            this.m_PropAntennaPattern.Name = "m_PropAntennaPattern";
            this.m_PropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropAntennaPattern.Size = new System.Drawing.Size(216, 25);
            this.m_PropAntennaPattern.Text = "m_PropAntennaPattern";
            // 
            // m_BindingSource
            // 
            this.m_BindingSource.DataSource = typeof(TwoInterferingRadios);
            // 
            // m_PropAntennaMake
            // 
            this.m_PropAntennaMake.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaMake")});
            this.m_PropAntennaMake.Location = new System.Drawing.Point(142, 267);
            this.m_PropAntennaMake.Name = "m_PropAntennaMake";
            this.m_PropAntennaMake.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropAntennaMake.Size = new System.Drawing.Size(216, 25);
            this.m_PropAntennaMake.Text = "m_PropAntennaMake";
            // 
            // m_PropAntennaModel
            // 
            this.m_PropAntennaModel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaModel")});
            this.m_PropAntennaModel.Location = new System.Drawing.Point(142, 292);
            this.m_PropAntennaModel.Name = "m_PropAntennaModel";
            this.m_PropAntennaModel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropAntennaModel.Size = new System.Drawing.Size(216, 25);
            this.m_PropAntennaModel.Text = "m_PropAntennaModel";
            // 
            // lblPropAntennaPattern
            // 
            this.lblPropAntennaPattern.Location = new System.Drawing.Point(33, 317);
            this.lblPropAntennaPattern.Name = "lblPropAntennaPattern";
            this.lblPropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaPattern.Size = new System.Drawing.Size(100, 25);
            this.lblPropAntennaPattern.Text = "Antenna Pattern";
            // 
            // lblPropAntennaModel
            // 
            this.lblPropAntennaModel.Location = new System.Drawing.Point(33, 292);
            this.lblPropAntennaModel.Name = "lblPropAntennaModel";
            this.lblPropAntennaModel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaModel.Size = new System.Drawing.Size(100, 25);
            this.lblPropAntennaModel.Text = "Antenna Model";
            // 
            // lblPropAntennaMake
            // 
            this.lblPropAntennaMake.Location = new System.Drawing.Point(33, 267);
            this.lblPropAntennaMake.Name = "lblPropAntennaMake";
            this.lblPropAntennaMake.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaMake.Size = new System.Drawing.Size(100, 25);
            this.lblPropAntennaMake.Text = "Antenna Make";
            // 
            // m_PropCallsign
            // 
            this.m_PropCallsign.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropCallsign")});
            this.m_PropCallsign.Location = new System.Drawing.Point(142, 117);
            this.m_PropCallsign.Name = "m_PropCallsign";
            this.m_PropCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropCallsign.Size = new System.Drawing.Size(216, 25);
            // 
            // lblPropCallsign
            // 
            this.lblPropCallsign.Location = new System.Drawing.Point(33, 117);
            this.lblPropCallsign.Name = "lblPropCallsign";
            this.lblPropCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropCallsign.Size = new System.Drawing.Size(100, 25);
            this.lblPropCallsign.Text = "Callsign";
            // 
            // m_ExistingCallsign
            // 
            this.m_ExistingCallsign.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingCallsign")});
            this.m_ExistingCallsign.Location = new System.Drawing.Point(567, 117);
            this.m_ExistingCallsign.Name = "m_ExistingCallsign";
            this.m_ExistingCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingCallsign.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingCallsign.Text = "m_ExistingCallsign";
            // 
            // xrLine4
            // 
            this.xrLine4.Location = new System.Drawing.Point(33, 400);
            this.xrLine4.Name = "xrLine4";
            this.xrLine4.Size = new System.Drawing.Size(650, 8);
            // 
            // lblIxCaused
            // 
            this.lblIxCaused.Location = new System.Drawing.Point(467, 417);
            this.lblIxCaused.Name = "lblIxCaused";
            this.lblIxCaused.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblIxCaused.Size = new System.Drawing.Size(67, 25);
            this.lblIxCaused.Text = "Ix Caused";
            // 
            // lblIxReceived
            // 
            this.lblIxReceived.Location = new System.Drawing.Point(67, 417);
            this.lblIxReceived.Name = "lblIxReceived";
            this.lblIxReceived.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblIxReceived.Size = new System.Drawing.Size(75, 25);
            this.lblIxReceived.Text = "Ix Received";
            // 
            // xrLine3
            // 
            this.xrLine3.Location = new System.Drawing.Point(33, 350);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.Size = new System.Drawing.Size(650, 8);
            // 
            // lblDeltaFreq
            // 
            this.lblDeltaFreq.Location = new System.Drawing.Point(183, 367);
            this.lblDeltaFreq.Name = "lblDeltaFreq";
            this.lblDeltaFreq.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblDeltaFreq.Size = new System.Drawing.Size(100, 25);
            this.lblDeltaFreq.Text = "Delta Frequency";
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(408, 367);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblDistance.Size = new System.Drawing.Size(59, 25);
            this.lblDistance.Text = "Distance";
            // 
            // lblExistingCallsign
            // 
            this.lblExistingCallsign.Location = new System.Drawing.Point(458, 117);
            this.lblExistingCallsign.Name = "lblExistingCallsign";
            this.lblExistingCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingCallsign.Size = new System.Drawing.Size(100, 25);
            this.lblExistingCallsign.Text = "Callsign";
            // 
            // m_IxReceived
            // 
            this.m_IxReceived.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "IxReceived")});
            this.m_IxReceived.Location = new System.Drawing.Point(150, 417);
            this.m_IxReceived.Name = "m_IxReceived";
            this.m_IxReceived.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_IxReceived.Size = new System.Drawing.Size(125, 25);
            this.m_IxReceived.Text = "m_IxReceived";
            // 
            // m_IxCaused
            // 
            this.m_IxCaused.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "IxCaused")});
            this.m_IxCaused.Location = new System.Drawing.Point(542, 417);
            this.m_IxCaused.Name = "m_IxCaused";
            this.m_IxCaused.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_IxCaused.Size = new System.Drawing.Size(141, 25);
            this.m_IxCaused.Text = "m_IxCaused";
            // 
            // m_DeltaFrequency
            // 
            this.m_DeltaFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "DeltaFreq")});
            this.m_DeltaFrequency.Location = new System.Drawing.Point(283, 367);
            this.m_DeltaFrequency.Name = "m_DeltaFrequency";
            this.m_DeltaFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_DeltaFrequency.Size = new System.Drawing.Size(100, 25);
            this.m_DeltaFrequency.Text = "m_DeltaFrequency";
            // 
            // m_Distance
            // 
            this.m_Distance.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "Distance")});
            this.m_Distance.Location = new System.Drawing.Point(467, 367);
            this.m_Distance.Name = "m_Distance";
            this.m_Distance.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_Distance.Size = new System.Drawing.Size(75, 25);
            this.m_Distance.Text = "m_Distance";
            // 
            // m_ExistingAntennaHeight
            // 
            this.m_ExistingAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingAntennaHeight")});
            this.m_ExistingAntennaHeight.Location = new System.Drawing.Point(567, 242);
            this.m_ExistingAntennaHeight.Name = "m_ExistingAntennaHeight";
            this.m_ExistingAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingAntennaHeight.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingAntennaHeight.Text = "xrLabel8";
            // 
            // lblExistingAntennaHeight
            // 
            this.lblExistingAntennaHeight.Location = new System.Drawing.Point(458, 242);
            this.lblExistingAntennaHeight.Name = "lblExistingAntennaHeight";
            this.lblExistingAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingAntennaHeight.Size = new System.Drawing.Size(100, 25);
            this.lblExistingAntennaHeight.Text = "Antenna Height";
            // 
            // m_ExistingGroundElevation
            // 
            this.m_ExistingGroundElevation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingGroundElevation")});
            this.m_ExistingGroundElevation.Location = new System.Drawing.Point(567, 217);
            this.m_ExistingGroundElevation.Name = "m_ExistingGroundElevation";
            this.m_ExistingGroundElevation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingGroundElevation.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingGroundElevation.Text = "xrLabel8";
            // 
            // lblExistingElevation
            // 
            this.lblExistingElevation.Location = new System.Drawing.Point(458, 217);
            this.lblExistingElevation.Name = "lblExistingElevation";
            this.lblExistingElevation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingElevation.Size = new System.Drawing.Size(100, 25);
            this.lblExistingElevation.Text = "Elevation";
            // 
            // m_ExistingLon
            // 
            this.m_ExistingLon.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingLon")});
            this.m_ExistingLon.Location = new System.Drawing.Point(567, 192);
            this.m_ExistingLon.Name = "m_ExistingLon";
            this.m_ExistingLon.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingLon.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingLon.Text = "xrLabel8";
            // 
            // lblExistingLon
            // 
            this.lblExistingLon.Location = new System.Drawing.Point(458, 192);
            this.lblExistingLon.Name = "lblExistingLon";
            this.lblExistingLon.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingLon.Size = new System.Drawing.Size(100, 25);
            this.lblExistingLon.Text = "Longitude";
            // 
            // m_ExistingLat
            // 
            this.m_ExistingLat.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingLat")});
            this.m_ExistingLat.Location = new System.Drawing.Point(567, 167);
            this.m_ExistingLat.Name = "m_ExistingLat";
            this.m_ExistingLat.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingLat.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingLat.Text = "xrLabel8";
            // 
            // lblExistingLat
            // 
            this.lblExistingLat.Location = new System.Drawing.Point(458, 167);
            this.lblExistingLat.Name = "lblExistingLat";
            this.lblExistingLat.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingLat.Size = new System.Drawing.Size(100, 25);
            this.lblExistingLat.Text = "Latitude";
            // 
            // m_ExistingERP
            // 
            this.m_ExistingERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingERP")});
            this.m_ExistingERP.Location = new System.Drawing.Point(567, 142);
            this.m_ExistingERP.Name = "m_ExistingERP";
            this.m_ExistingERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingERP.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingERP.Text = "xrLabel8";
            // 
            // lblExistingERP
            // 
            this.lblExistingERP.Location = new System.Drawing.Point(458, 142);
            this.lblExistingERP.Name = "lblExistingERP";
            this.lblExistingERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingERP.Size = new System.Drawing.Size(100, 25);
            this.lblExistingERP.Text = "ERP";
            // 
            // m_ExistingModulation
            // 
            this.m_ExistingModulation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingModulation")});
            this.m_ExistingModulation.Location = new System.Drawing.Point(567, 92);
            this.m_ExistingModulation.Name = "m_ExistingModulation";
            this.m_ExistingModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingModulation.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingModulation.Text = "Frequency";
            // 
            // lblExistingModulation
            // 
            this.lblExistingModulation.Location = new System.Drawing.Point(458, 92);
            this.lblExistingModulation.Name = "lblExistingModulation";
            this.lblExistingModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingModulation.Size = new System.Drawing.Size(100, 25);
            this.lblExistingModulation.Text = "Modulation";
            // 
            // m_ExistingFrequency
            // 
            this.m_ExistingFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingFrequency")});
            this.m_ExistingFrequency.Location = new System.Drawing.Point(567, 67);
            this.m_ExistingFrequency.Name = "m_ExistingFrequency";
            this.m_ExistingFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingFrequency.Size = new System.Drawing.Size(183, 25);
            this.m_ExistingFrequency.Text = "Frequency";
            // 
            // lblExistingFrequency
            // 
            this.lblExistingFrequency.Location = new System.Drawing.Point(458, 67);
            this.lblExistingFrequency.Name = "lblExistingFrequency";
            this.lblExistingFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingFrequency.Size = new System.Drawing.Size(100, 25);
            this.lblExistingFrequency.Text = "Frequency";
            // 
            // xrLine2
            // 
            this.xrLine2.Location = new System.Drawing.Point(458, 50);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.Size = new System.Drawing.Size(209, 8);
            // 
            // lblExisting
            // 
            this.lblExisting.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblExisting.Location = new System.Drawing.Point(458, 17);
            this.lblExisting.Name = "lblExisting";
            this.lblExisting.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExisting.ParentStyleUsing.UseFont = false;
            this.lblExisting.Size = new System.Drawing.Size(100, 25);
            this.lblExisting.Text = "Existing";
            // 
            // m_PropAntennaHeight
            // 
            this.m_PropAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaHeight")});
            this.m_PropAntennaHeight.Location = new System.Drawing.Point(142, 242);
            this.m_PropAntennaHeight.Name = "m_PropAntennaHeight";
            this.m_PropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropAntennaHeight.Size = new System.Drawing.Size(216, 25);
            this.m_PropAntennaHeight.Text = "xrLabel8";
            // 
            // lblPropAntennaHeight
            // 
            this.lblPropAntennaHeight.Location = new System.Drawing.Point(33, 242);
            this.lblPropAntennaHeight.Name = "lblPropAntennaHeight";
            this.lblPropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaHeight.Size = new System.Drawing.Size(100, 25);
            this.lblPropAntennaHeight.Text = "Antenna Height";
            // 
            // m_PropGroundElevation
            // 
            this.m_PropGroundElevation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropGroundElevation")});
            this.m_PropGroundElevation.Location = new System.Drawing.Point(142, 217);
            this.m_PropGroundElevation.Name = "m_PropGroundElevation";
            this.m_PropGroundElevation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropGroundElevation.Size = new System.Drawing.Size(216, 25);
            this.m_PropGroundElevation.Text = "xrLabel8";
            // 
            // lblPropElevation
            // 
            this.lblPropElevation.Location = new System.Drawing.Point(33, 217);
            this.lblPropElevation.Name = "lblPropElevation";
            this.lblPropElevation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropElevation.Size = new System.Drawing.Size(100, 25);
            this.lblPropElevation.Text = "Elevation";
            // 
            // m_PropLon
            // 
            this.m_PropLon.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropLon")});
            this.m_PropLon.Location = new System.Drawing.Point(142, 192);
            this.m_PropLon.Name = "m_PropLon";
            this.m_PropLon.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropLon.Size = new System.Drawing.Size(216, 25);
            this.m_PropLon.Text = "xrLabel8";
            // 
            // lblPropLon
            // 
            this.lblPropLon.Location = new System.Drawing.Point(33, 192);
            this.lblPropLon.Name = "lblPropLon";
            this.lblPropLon.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropLon.Size = new System.Drawing.Size(100, 25);
            this.lblPropLon.Text = "Longitude";
            // 
            // m_PropLat
            // 
            this.m_PropLat.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropLat")});
            this.m_PropLat.Location = new System.Drawing.Point(142, 167);
            this.m_PropLat.Name = "m_PropLat";
            this.m_PropLat.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropLat.Size = new System.Drawing.Size(216, 25);
            this.m_PropLat.Text = "xrLabel8";
            // 
            // lblPropLat
            // 
            this.lblPropLat.Location = new System.Drawing.Point(33, 167);
            this.lblPropLat.Name = "lblPropLat";
            this.lblPropLat.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropLat.Size = new System.Drawing.Size(100, 25);
            this.lblPropLat.Text = "Latitude";
            // 
            // m_PropERP
            // 
            this.m_PropERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropERP")});
            this.m_PropERP.Location = new System.Drawing.Point(142, 142);
            this.m_PropERP.Name = "m_PropERP";
            this.m_PropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropERP.Size = new System.Drawing.Size(216, 25);
            this.m_PropERP.Text = "m_PropERP";
            // 
            // m_PropModulation
            // 
            this.m_PropModulation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropModulation")});
            this.m_PropModulation.Location = new System.Drawing.Point(142, 92);
            this.m_PropModulation.Name = "m_PropModulation";
            this.m_PropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropModulation.Size = new System.Drawing.Size(216, 25);
            this.m_PropModulation.Text = "Frequency";
            // 
            // m_MapIxCaused
            // 
            this.m_MapIxCaused.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.m_MapIxCaused.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", this.m_BindingSource, "IxCausedBitmap")});
            this.m_MapIxCaused.Location = new System.Drawing.Point(400, 442);
            this.m_MapIxCaused.Name = "m_MapIxCaused";
            this.m_MapIxCaused.ParentStyleUsing.UseBorders = false;
            this.m_MapIxCaused.Size = new System.Drawing.Size(383, 350);
            this.m_MapIxCaused.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // m_MapIxReceived
            // 
            this.m_MapIxReceived.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.m_MapIxReceived.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", this.m_BindingSource, "IxReceivedBitmap")});
            this.m_MapIxReceived.Location = new System.Drawing.Point(0, 442);
            this.m_MapIxReceived.Name = "m_MapIxReceived";
            this.m_MapIxReceived.ParentStyleUsing.UseBorders = false;
            this.m_MapIxReceived.Size = new System.Drawing.Size(383, 350);
            this.m_MapIxReceived.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // m_PropFrequency
            // 
            this.m_PropFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropFrequency")});
            this.m_PropFrequency.Location = new System.Drawing.Point(142, 67);
            this.m_PropFrequency.Name = "m_PropFrequency";
            this.m_PropFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PropFrequency.Size = new System.Drawing.Size(216, 25);
            this.m_PropFrequency.Text = "Frequency";
            // 
            // lblPropERP
            // 
            this.lblPropERP.Location = new System.Drawing.Point(33, 142);
            this.lblPropERP.Name = "lblPropERP";
            this.lblPropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropERP.Size = new System.Drawing.Size(100, 25);
            this.lblPropERP.Text = "ERP";
            // 
            // lblPropModulation
            // 
            this.lblPropModulation.Location = new System.Drawing.Point(33, 92);
            this.lblPropModulation.Name = "lblPropModulation";
            this.lblPropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropModulation.Size = new System.Drawing.Size(100, 25);
            this.lblPropModulation.Text = "Modulation";
            // 
            // xrLine1
            // 
            this.xrLine1.Location = new System.Drawing.Point(33, 50);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.Size = new System.Drawing.Size(209, 8);
            // 
            // lblProposed
            // 
            this.lblProposed.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblProposed.Location = new System.Drawing.Point(33, 17);
            this.lblProposed.Name = "lblProposed";
            this.lblProposed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblProposed.ParentStyleUsing.UseFont = false;
            this.lblProposed.Size = new System.Drawing.Size(100, 25);
            this.lblProposed.Text = "Proposed";
            // 
            // lblPropFrequency
            // 
            this.lblPropFrequency.Location = new System.Drawing.Point(33, 67);
            this.lblPropFrequency.Name = "lblPropFrequency";
            this.lblPropFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropFrequency.Size = new System.Drawing.Size(100, 25);
            this.lblPropFrequency.Text = "Frequency";
            // 
            // PageHeader
            // 
            this.PageHeader.Height = 9;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_PageInfo});
            this.PageFooter.Height = 33;
            this.PageFooter.Name = "PageFooter";
            // 
            // m_PageInfo
            // 
            this.m_PageInfo.Location = new System.Drawing.Point(733, 8);
            this.m_PageInfo.Name = "m_PageInfo";
            this.m_PageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PageInfo.Size = new System.Drawing.Size(50, 25);
            this.m_PageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // InterferenceReport1To1
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter});
            this.DataSource = this.m_BindingSource;
            this.Margins = new System.Drawing.Printing.Margins(30, 32, 50, 50);
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
