using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;


namespace LibRadioControls.Interference
{
    public class ContourReportOverview : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;

        public ContourReportOverview()
        {
            Initialize();
        }

        public ContourReportOverview(List<TwoInterferingRadios> a_DataSource)
        {
            Initialize();

            m_BindingSource.DataSource = a_DataSource;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Initialize()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_ExistingFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_ExistingCallsign = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_ExistingIxCaused = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_ExistingIxReceived = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_ExistingModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_ExistingERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_ExistingAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.m_PageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.m_GroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcPropFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txPropERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropAntennaPattern = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblPropFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropAntennaPattern = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblProposed = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExisting = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblExistingFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingCallsign = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingIxCaused = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingIxReceived = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2});
            this.Detail.Height = 25;
            this.Detail.Name = "Detail";
            // 
            // xrTable2
            // 
            this.xrTable2.KeepTogether = true;
            this.xrTable2.Location = new System.Drawing.Point(25, 0);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.Size = new System.Drawing.Size(642, 25);
            this.xrTable2.StyleName = "xrControlStyle1";
            this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_ExistingFrequency,
            this.m_ExistingCallsign,
            this.m_ExistingIxCaused,
            this.m_ExistingIxReceived,
            this.m_ExistingModulation,
            this.m_ExistingERP,
            this.m_ExistingAntennaHeight});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Size = new System.Drawing.Size(642, 25);
            // 
            // m_ExistingFrequency
            // 
            this.m_ExistingFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingFrequency", "")});
            this.m_ExistingFrequency.Location = new System.Drawing.Point(0, 0);
            this.m_ExistingFrequency.Name = "m_ExistingFrequency";
            this.m_ExistingFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingFrequency.Size = new System.Drawing.Size(67, 25);
            this.m_ExistingFrequency.Text = "Frequency";
            // 
            // m_BindingSource
            // 
            this.m_BindingSource.DataSource = typeof(LibRadioControls.TwoInterferingRadios);
            // 
            // m_ExistingCallsign
            // 
            this.m_ExistingCallsign.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingCallsign", "")});
            this.m_ExistingCallsign.Location = new System.Drawing.Point(67, 0);
            this.m_ExistingCallsign.Name = "m_ExistingCallsign";
            this.m_ExistingCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingCallsign.Size = new System.Drawing.Size(75, 25);
            this.m_ExistingCallsign.Text = "Callsign";
            // 
            // m_ExistingIxCaused
            // 
            this.m_ExistingIxCaused.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "DistanceProposedCausingIxToExisting", "")});
            this.m_ExistingIxCaused.Location = new System.Drawing.Point(142, 0);
            this.m_ExistingIxCaused.Name = "m_ExistingIxCaused";
            this.m_ExistingIxCaused.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingIxCaused.Size = new System.Drawing.Size(92, 25);
            this.m_ExistingIxCaused.Text = "Ix Received";
            // 
            // m_ExistingIxReceived
            // 
            this.m_ExistingIxReceived.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "DistanceExistingCausingToProposed", "")});
            this.m_ExistingIxReceived.Location = new System.Drawing.Point(234, 0);
            this.m_ExistingIxReceived.Name = "m_ExistingIxReceived";
            this.m_ExistingIxReceived.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingIxReceived.Size = new System.Drawing.Size(91, 25);
            this.m_ExistingIxReceived.Text = "IxCaused";
            // 
            // m_ExistingModulation
            // 
            this.m_ExistingModulation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingModulation", "")});
            this.m_ExistingModulation.Location = new System.Drawing.Point(325, 0);
            this.m_ExistingModulation.Name = "m_ExistingModulation";
            this.m_ExistingModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingModulation.Size = new System.Drawing.Size(109, 25);
            this.m_ExistingModulation.Text = "Modulation";
            // 
            // m_ExistingERP
            // 
            this.m_ExistingERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingERP", "")});
            this.m_ExistingERP.Location = new System.Drawing.Point(434, 0);
            this.m_ExistingERP.Name = "m_ExistingERP";
            this.m_ExistingERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingERP.Size = new System.Drawing.Size(74, 25);
            this.m_ExistingERP.Text = "ERP";
            // 
            // m_ExistingAntennaHeight
            // 
            this.m_ExistingAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "ExistingAntennaHeight", "")});
            this.m_ExistingAntennaHeight.Location = new System.Drawing.Point(508, 0);
            this.m_ExistingAntennaHeight.Name = "m_ExistingAntennaHeight";
            this.m_ExistingAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ExistingAntennaHeight.Size = new System.Drawing.Size(134, 25);
            this.m_ExistingAntennaHeight.Text = "Antenna Height";
            // 
            // PageHeader
            // 
            this.PageHeader.Height = 30;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_PageInfo});
            this.PageFooter.Height = 30;
            this.PageFooter.Name = "PageFooter";
            // 
            // m_PageInfo
            // 
            this.m_PageInfo.Location = new System.Drawing.Point(642, 0);
            this.m_PageInfo.Name = "m_PageInfo";
            this.m_PageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PageInfo.Size = new System.Drawing.Size(50, 25);
            this.m_PageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // m_GroupHeader
            // 
            this.m_GroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable4,
            this.xrTable3,
            this.lblProposed,
            this.lblExisting,
            this.xrTable1});
            this.m_GroupHeader.Height = 158;
            this.m_GroupHeader.Name = "m_GroupHeader";
            // 
            // xrTable4
            // 
            this.xrTable4.Location = new System.Drawing.Point(25, 75);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4});
            this.xrTable4.Size = new System.Drawing.Size(642, 25);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcPropFrequency,
            this.m_tcPropModulation,
            this.m_txPropERP,
            this.m_tcPropAntennaHeight,
            this.m_tcPropAntennaPattern,
            this.xrTableCell2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Size = new System.Drawing.Size(642, 25);
            // 
            // m_tcPropFrequency
            // 
            this.m_tcPropFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropFrequency", "")});
            this.m_tcPropFrequency.Location = new System.Drawing.Point(0, 0);
            this.m_tcPropFrequency.Name = "m_tcPropFrequency";
            this.m_tcPropFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropFrequency.Size = new System.Drawing.Size(108, 25);
            this.m_tcPropFrequency.Text = "m_tcPropFrequency";
            // 
            // m_tcPropModulation
            // 
            this.m_tcPropModulation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropModulation", "")});
            this.m_tcPropModulation.Location = new System.Drawing.Point(108, 0);
            this.m_tcPropModulation.Name = "m_tcPropModulation";
            this.m_tcPropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropModulation.Size = new System.Drawing.Size(125, 25);
            this.m_tcPropModulation.Text = "m_tcPropModulation";
            // 
            // m_txPropERP
            // 
            this.m_txPropERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropERP", "")});
            this.m_txPropERP.Location = new System.Drawing.Point(233, 0);
            this.m_txPropERP.Name = "m_txPropERP";
            this.m_txPropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txPropERP.Size = new System.Drawing.Size(92, 25);
            this.m_txPropERP.Text = "m_txPropERP";
            // 
            // m_tcPropAntennaHeight
            // 
            this.m_tcPropAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaHeight", "")});
            this.m_tcPropAntennaHeight.Location = new System.Drawing.Point(325, 0);
            this.m_tcPropAntennaHeight.Name = "m_tcPropAntennaHeight";
            this.m_tcPropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropAntennaHeight.Size = new System.Drawing.Size(117, 25);
            this.m_tcPropAntennaHeight.Text = "m_tcPropAntennaHeight";
            // 
            // m_tcPropAntennaPattern
            // 
            this.m_tcPropAntennaPattern.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaPattern", "")});
            this.m_tcPropAntennaPattern.Location = new System.Drawing.Point(442, 0);
            this.m_tcPropAntennaPattern.Name = "m_tcPropAntennaPattern";
            this.m_tcPropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropAntennaPattern.Size = new System.Drawing.Size(100, 25);
            this.m_tcPropAntennaPattern.Text = "m_tcPropAntennaPattern";
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "DistanceSmallestProposedAndCausing", "")});
            this.xrTableCell2.Location = new System.Drawing.Point(542, 0);
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell2.Size = new System.Drawing.Size(100, 25);
            this.xrTableCell2.Text = "xrTableCell2";
            // 
            // xrTable3
            // 
            this.xrTable3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTable3.Location = new System.Drawing.Point(25, 50);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            this.xrTable3.ParentStyleUsing.UseFont = false;
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.xrTable3.Size = new System.Drawing.Size(642, 25);
            this.xrTable3.StyleName = "xrControlStyle1";
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.lblPropFrequency,
            this.lblPropModulation,
            this.lblPropERP,
            this.lblPropAntennaHeight,
            this.lblPropAntennaPattern,
            this.xrTableCell1});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Size = new System.Drawing.Size(642, 25);
            // 
            // lblPropFrequency
            // 
            this.lblPropFrequency.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropFrequency.Location = new System.Drawing.Point(0, 0);
            this.lblPropFrequency.Name = "lblPropFrequency";
            this.lblPropFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropFrequency.ParentStyleUsing.UseBackColor = false;
            this.lblPropFrequency.Size = new System.Drawing.Size(108, 25);
            this.lblPropFrequency.Text = "Frequency";
            // 
            // lblPropModulation
            // 
            this.lblPropModulation.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropModulation.Location = new System.Drawing.Point(108, 0);
            this.lblPropModulation.Name = "lblPropModulation";
            this.lblPropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropModulation.ParentStyleUsing.UseBackColor = false;
            this.lblPropModulation.Size = new System.Drawing.Size(125, 25);
            this.lblPropModulation.Text = "Modulation";
            // 
            // lblPropERP
            // 
            this.lblPropERP.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropERP.Location = new System.Drawing.Point(233, 0);
            this.lblPropERP.Name = "lblPropERP";
            this.lblPropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropERP.ParentStyleUsing.UseBackColor = false;
            this.lblPropERP.Size = new System.Drawing.Size(92, 25);
            this.lblPropERP.Text = "ERP";
            // 
            // lblPropAntennaHeight
            // 
            this.lblPropAntennaHeight.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropAntennaHeight.Location = new System.Drawing.Point(325, 0);
            this.lblPropAntennaHeight.Name = "lblPropAntennaHeight";
            this.lblPropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaHeight.ParentStyleUsing.UseBackColor = false;
            this.lblPropAntennaHeight.Size = new System.Drawing.Size(117, 25);
            this.lblPropAntennaHeight.Text = "Antenna Height";
            // 
            // lblPropAntennaPattern
            // 
            this.lblPropAntennaPattern.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropAntennaPattern.Location = new System.Drawing.Point(442, 0);
            this.lblPropAntennaPattern.Name = "lblPropAntennaPattern";
            this.lblPropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaPattern.ParentStyleUsing.UseBackColor = false;
            this.lblPropAntennaPattern.Size = new System.Drawing.Size(100, 25);
            this.lblPropAntennaPattern.Text = "Antenna Pattern";
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = System.Drawing.Color.Gainsboro;
            this.xrTableCell1.Location = new System.Drawing.Point(542, 0);
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.ParentStyleUsing.UseBackColor = false;
            this.xrTableCell1.Size = new System.Drawing.Size(100, 25);
            this.xrTableCell1.Text = "Contour Clr";
            // 
            // lblProposed
            // 
            this.lblProposed.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblProposed.Location = new System.Drawing.Point(25, 17);
            this.lblProposed.Name = "lblProposed";
            this.lblProposed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblProposed.ParentStyleUsing.UseFont = false;
            this.lblProposed.Size = new System.Drawing.Size(67, 25);
            this.lblProposed.Text = "Proposed";
            // 
            // lblExisting
            // 
            this.lblExisting.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblExisting.Location = new System.Drawing.Point(25, 108);
            this.lblExisting.Name = "lblExisting";
            this.lblExisting.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExisting.ParentStyleUsing.UseFont = false;
            this.lblExisting.Size = new System.Drawing.Size(100, 25);
            this.lblExisting.Text = "Existing";
            // 
            // xrTable1
            // 
            this.xrTable1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTable1.Location = new System.Drawing.Point(25, 133);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            this.xrTable1.ParentStyleUsing.UseFont = false;
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.Size = new System.Drawing.Size(642, 25);
            this.xrTable1.StyleName = "xrControlStyle1";
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.lblExistingFrequency,
            this.lblExistingCallsign,
            this.lblExistingIxCaused,
            this.lblExistingIxReceived,
            this.lblExistingModulation,
            this.lblExistingERP,
            this.lblExistingAntennaHeight});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Size = new System.Drawing.Size(642, 25);
            // 
            // lblExistingFrequency
            // 
            this.lblExistingFrequency.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingFrequency.Location = new System.Drawing.Point(0, 0);
            this.lblExistingFrequency.Name = "lblExistingFrequency";
            this.lblExistingFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingFrequency.ParentStyleUsing.UseBackColor = false;
            this.lblExistingFrequency.Size = new System.Drawing.Size(67, 25);
            this.lblExistingFrequency.Text = "Frequency";
            // 
            // lblExistingCallsign
            // 
            this.lblExistingCallsign.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingCallsign.Location = new System.Drawing.Point(67, 0);
            this.lblExistingCallsign.Name = "lblExistingCallsign";
            this.lblExistingCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingCallsign.ParentStyleUsing.UseBackColor = false;
            this.lblExistingCallsign.Size = new System.Drawing.Size(75, 25);
            this.lblExistingCallsign.Text = "Callsign";
            // 
            // lblExistingIxCaused
            // 
            this.lblExistingIxCaused.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingIxCaused.Location = new System.Drawing.Point(142, 0);
            this.lblExistingIxCaused.Name = "lblExistingIxCaused";
            this.lblExistingIxCaused.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingIxCaused.ParentStyleUsing.UseBackColor = false;
            this.lblExistingIxCaused.Size = new System.Drawing.Size(92, 25);
            this.lblExistingIxCaused.Text = "Clr Caused";
            // 
            // lblExistingIxReceived
            // 
            this.lblExistingIxReceived.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingIxReceived.Location = new System.Drawing.Point(234, 0);
            this.lblExistingIxReceived.Name = "lblExistingIxReceived";
            this.lblExistingIxReceived.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingIxReceived.ParentStyleUsing.UseBackColor = false;
            this.lblExistingIxReceived.Size = new System.Drawing.Size(91, 25);
            this.lblExistingIxReceived.Text = "Clr Received";
            // 
            // lblExistingModulation
            // 
            this.lblExistingModulation.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingModulation.Location = new System.Drawing.Point(325, 0);
            this.lblExistingModulation.Name = "lblExistingModulation";
            this.lblExistingModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingModulation.ParentStyleUsing.UseBackColor = false;
            this.lblExistingModulation.Size = new System.Drawing.Size(109, 25);
            this.lblExistingModulation.Text = "Modulation";
            // 
            // lblExistingERP
            // 
            this.lblExistingERP.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingERP.Location = new System.Drawing.Point(434, 0);
            this.lblExistingERP.Name = "lblExistingERP";
            this.lblExistingERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingERP.ParentStyleUsing.UseBackColor = false;
            this.lblExistingERP.Size = new System.Drawing.Size(74, 25);
            this.lblExistingERP.Text = "ERP";
            // 
            // lblExistingAntennaHeight
            // 
            this.lblExistingAntennaHeight.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingAntennaHeight.Location = new System.Drawing.Point(508, 0);
            this.lblExistingAntennaHeight.Name = "lblExistingAntennaHeight";
            this.lblExistingAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingAntennaHeight.ParentStyleUsing.UseBackColor = false;
            this.lblExistingAntennaHeight.Size = new System.Drawing.Size(134, 25);
            this.lblExistingAntennaHeight.Text = "Antenna Height";
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrControlStyle1.Name = "xrControlStyle1";
            // 
            // ContourReportOverview
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter,
            this.m_GroupHeader});
            this.DataSource = this.m_BindingSource;
            this.Margins = new System.Drawing.Printing.Margins(100, 54, 100, 100);
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.xrControlStyle1});
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.GroupHeaderBand m_GroupHeader;
        private System.Windows.Forms.BindingSource m_BindingSource;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingFrequency;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingCallsign;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingIxCaused;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingIxReceived;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingModulation;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingERP;
        private DevExpress.XtraReports.UI.XRTableCell m_ExistingAntennaHeight;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingFrequency;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingCallsign;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingIxCaused;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingIxReceived;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingModulation;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingERP;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingAntennaHeight;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.XRLabel lblProposed;
        private DevExpress.XtraReports.UI.XRLabel lblExisting;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropFrequency;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropModulation;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropAntennaHeight;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell lblPropFrequency;
        private DevExpress.XtraReports.UI.XRTableCell lblPropModulation;
        private DevExpress.XtraReports.UI.XRTableCell lblPropERP;
        private DevExpress.XtraReports.UI.XRTableCell lblPropAntennaHeight;
        private DevExpress.XtraReports.UI.XRTableCell lblPropAntennaPattern;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropAntennaPattern;
        private DevExpress.XtraReports.UI.XRTableCell m_txPropERP;
        private DevExpress.XtraReports.UI.XRPageInfo m_PageInfo;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
    }
}
