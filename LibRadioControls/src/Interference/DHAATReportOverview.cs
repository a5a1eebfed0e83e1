/*
 * Builds a printable comparison of one proposed radio station against a list of existing stations,
 * using DevExpress XtraReports bands and tables made in code. Initialize creates every control and
 * binds twelve table cells, seven in the detail row and five in the proposed-values row, to one
 * shared BindingSource. The list constructor then puts the rows into that source. When the report
 * runs, the group header prints the proposed headings, the proposed values and the
 * existing-station headings, and the detail band prints one bound row per list element. Dispose
 * releases the container that owns the binding source.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LibRadioControls.Interference
{
	/// <summary>
	/// Printable report that sets one proposed station against a list of existing stations. Every
	/// row of the data source is one existing station paired with the proposed one. The proposed
	/// values are printed once, in the group header, from the current row when that header is
	/// rendered. So all rows are expected to carry the same proposed-station values.
	/// </summary>
	public class DHAATReportOverview : DevExpress.XtraReports.UI.XtraReport
	{
        /// <summary>
        /// Prints once per element of the bound list. Its only control is xrTable2, so each
        /// existing station takes exactly one 25-unit row.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand m_Detail;
        /// <summary>
        /// No controls are ever added to this band, so it only reserves blank space at the top of
        /// each page.
        /// </summary>
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        /// <summary>
        /// Holds only m_PageInfo, so the footer carries nothing but that one control.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo m_PageInfo;
        /// <summary>
        /// Carries everything printed above the station rows: both section labels, the proposed
        /// headings and values, and the existing-station headings.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand m_GroupHeader;
        /// <summary>
        /// Every data-bound cell and the report's own DataSource point at this one object.
        /// Replacing its DataSource changes what all twelve bound cells read at once.
        /// </summary>
        private BindingSource m_BbindingSource;
        /// <summary>
        /// Bold, grey heading row for the seven existing-station columns. It has no bindings, so
        /// its text prints literally.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        /// <summary>
        /// Heading cells of xrTable1. Each one must keep the position and width of the detail cell
        /// printed under it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell lbExistingFrequency;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingCallsign;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingDHAATTo;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingDHAATFrom;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingClearance;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingERP;
        private DevExpress.XtraReports.UI.XRTableCell lblExistingAntennaHeight;
        /// <summary>
        /// Section titles placed in the group header at fixed offsets.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel lblExisting;
        private DevExpress.XtraReports.UI.XRLabel lblProposed;
        /// <summary>
        /// Heading row for the five proposed-station columns. Its grid is independent of the
        /// existing-station grid and shares column edges with it only at 0, 442 and 642.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell lblPropFreq;
        private DevExpress.XtraReports.UI.XRTableCell lblPropModulation;
        private DevExpress.XtraReports.UI.XRTableCell lblPropERP;
        private DevExpress.XtraReports.UI.XRTableCell lblPropAntennaHeight;
        private DevExpress.XtraReports.UI.XRTableCell lblPropAntennaPattern;
        /// <summary>
        /// Single row of proposed-station values, bound like the detail row. It prints inside the
        /// group header, not once per row.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        /// <summary>
        /// Bound value cells of xrTable4, in the same left-to-right order as the proposed heading
        /// cells in xrTableRow3.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropFrequency;
        private DevExpress.XtraReports.UI.XRTableCell m_txPropModulation;
        private DevExpress.XtraReports.UI.XRTableCell m_txPropERP;
        private DevExpress.XtraReports.UI.XRTableCell m_txPropAntennaHeight;
        private DevExpress.XtraReports.UI.XRTableCell m_txPropAntennaPattern;
        /// <summary>
        /// Table repeated in the detail band. Its seven cells are the only per-row output of the
        /// report.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        /// <summary>
        /// Bound value cells of xrTable2. Their order matches the heading cells in xrTableRow1 one
        /// for one.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingFrequency;
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingCallsign;
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingDHAATTo;
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingDHAATFrom;
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingClearance;
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingERP;
        private DevExpress.XtraReports.UI.XRTableCell m_txExistingAntennaHeight;
        /// <summary>
        /// Owns the binding source, so disposing the report's container also releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Parameterless form keeps the report usable where a default constructor is required. The
        /// data source stays the binding source typed to TwoInterferingRadios, which gives field
        /// names but no rows.
        /// </summary>
        public DHAATReportOverview()
        {
            // Builds the same layout as the list constructor but assigns no list, so the binding
            // source keeps only the type set inside Initialize.
            Initialize();
        }

        /// <summary>
        /// Each list element becomes one detail row. An empty list prints the headers with no
        /// station rows.
        /// </summary>
        public DHAATReportOverview(List<TwoInterferingRadios> a_DataSource)
        {
            // Initialize must run first because it assigns the row type to the binding source.
            // Setting the list afterwards replaces that assignment. Reversing the two lines would
            // leave the report bound to a source with no rows.
            Initialize();

            // Rows are read from the binding source when the report builds its document, not at
            // this assignment. The list's contents at print or preview time are what appear.
            m_BbindingSource.DataSource = a_DataSource;
        }

        /// <summary>
        /// The container owns the binding source created in Initialize, so disposing it here
        /// releases that component with the report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, and managed components
            // must not be touched, so only the base call runs. The null test covers a report whose
            // container was never assigned.
            if (disposing && components != null)
            {
                // Disposing the container disposes each component registered with it. In this
                // class that is the binding source created with this.components.
                components.Dispose();
            }
            // Runs on both the explicit and the finalizer path, so the report's own resources are
            // released in either case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every band and cell in code. The BeginInit/EndInit pairs around the property
        /// setup defer each table's and the report's own initialization until all members are
        /// assigned. Any new table should be added to both lists.
        /// </summary>
        private void Initialize()
        {
            // Must exist before the binding source is constructed a few lines below, because it is
            // passed to that constructor as the owner.
            this.components = new System.ComponentModel.Container();

            // All controls are constructed before any property is set. Row lists, band control
            // lists and bindings can then refer to any object whatever the setup order that
            // follows.
            this.m_Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_txExistingFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            // Created with the container so that Dispose releases it.
            this.m_BbindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_txExistingCallsign = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txExistingDHAATTo = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txExistingDHAATFrom = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txExistingClearance = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txExistingERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txExistingAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.m_PageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.m_GroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lbExistingFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingCallsign = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingDHAATTo = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingDHAATFrom = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingClearance = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExistingAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblExisting = new DevExpress.XtraReports.UI.XRLabel();
            this.lblProposed = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblPropFreq = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblPropAntennaPattern = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcPropFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txPropModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txPropERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_txPropAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            // Last object created. Every cell referenced by the row AddRange calls below now
            // exists.
            this.m_txPropAntennaPattern = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BbindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            
            // m_Detail
            this.m_Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable2 });
            // Matches the 25-unit height of the row table, so detail rows stack with no gap
            // between them.
            this.m_Detail.Height = 25;
            // Only the xrTable2 row sits in this band, at Y 0, so the band height alone sets the
            // row pitch.
            this.m_Detail.Name = "m_Detail";

            // xrTable2
            this.xrTable2.KeepTogether = true;
            // Left offset 25 is shared with every header table and label, which keeps the columns
            // lined up down the page.
            this.xrTable2.Location = new System.Drawing.Point(25, 0);
            // KeepTogether, set above, asks the engine not to split the table across a page break,
            // so a station row is never cut in half.
            this.xrTable2.Name = "xrTable2";
            // One row per table: a single printed line per existing station.
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow2 });
            // Width 642 is the sum of the seven cell widths: 83+75+92+108+84+83+117.
            this.xrTable2.Size = new System.Drawing.Size(642, 25);
            // Cells pick up properties from this named style except where their ParentStyleUsing
            // flags switch a property off, as each cell below does for borders.
            this.xrTable2.StyleName = "xrControlStyle1";
            // The cells set no alignment of their own, so every detail value inherits middle-left
            // from the table.
            this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow2
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			            this.m_txExistingFrequency,
			            this.m_txExistingCallsign,
			            this.m_txExistingDHAATTo,
			            this.m_txExistingDHAATFrom,
			            this.m_txExistingClearance,
			            this.m_txExistingERP,
			            this.m_txExistingAntennaHeight});
            // Cell order in this array fixes the left-to-right column order. It must match the
            // heading order in xrTableRow1.
            this.xrTableRow2.Name = "xrTableRow2";
            // Row width must stay equal to the table width and to the header row above it.
            // Otherwise the columns shift against their headings.
            this.xrTableRow2.Size = new System.Drawing.Size(642, 25);

            // m_txExistingFrequency
            this.m_txExistingFrequency.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The binding member strings must match public property names of TwoInterferingRadios
            // exactly. They are not checked at compile time, so renaming a property without
            // updating the string leaves the cell unfilled.
            this.m_txExistingFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "ExistingFrequency", "")});
            // Each cell's X is the running total of the widths before it. Here 0, then 83, 158,
            // 250, 358, 442, 525. The header cells in xrTableRow1 use the same positions and
            // widths, and a change to one column must be made in both rows.
            this.m_txExistingFrequency.Location = new System.Drawing.Point(0, 0);
            // Each cell's Name equals its field name, which keeps saved layouts and the code
            // consistent.
            this.m_txExistingFrequency.Name = "m_txExistingFrequency";
            // PaddingInfo takes left, right, top, bottom and dpi. At 100 dpi this is 2 units, 0.02
            // inch, on each side and nothing above or below, so text sits 2 units in from each
            // vertical border.
            this.m_txExistingFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // Turning off the style's borders lets the cell's own BorderSide.All draw a full grid
            // around each value.
            this.m_txExistingFrequency.ParentStyleUsing.UseBorders = false;
            // Width 83 matches lbExistingFrequency exactly. The next cell starts at X 83.
            this.m_txExistingFrequency.Size = new System.Drawing.Size(83, 25);
            // Shown only in the designer; the data binding replaces this text when the report
            // prints.
            this.m_txExistingFrequency.Text = "Frequency";

            // m_BbindingSource
            this.m_BbindingSource.DataSource = typeof(LibRadioControls.TwoInterferingRadios);

            // m_txExistingCallsign
            this.m_txExistingCallsign.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // An empty format string applies no formatting, so the property's own text conversion
            // is what prints.
            this.m_txExistingCallsign.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "ExistingCallsign", "")});
            // X 83 is where the frequency column ends.
            this.m_txExistingCallsign.Location = new System.Drawing.Point(83, 0);
            this.m_txExistingCallsign.Name = "m_txExistingCallsign";
            this.m_txExistingCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txExistingCallsign.ParentStyleUsing.UseBorders = false;
            // Width 75, ending at 83 + 75 = 158, the next cell's X.
            this.m_txExistingCallsign.Size = new System.Drawing.Size(75, 25);
            this.m_txExistingCallsign.Text = "Callsign";

            // m_txExistingDHAATTo
            this.m_txExistingDHAATTo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The existing-to-proposed figure sits under the "DHAAT To" heading.
            this.m_txExistingDHAATTo.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "DHAATExistingToProposed", "")});
            // The callsign column ends at X 158.
            this.m_txExistingDHAATTo.Location = new System.Drawing.Point(158, 0);
            this.m_txExistingDHAATTo.Name = "m_txExistingDHAATTo";
            this.m_txExistingDHAATTo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txExistingDHAATTo.ParentStyleUsing.UseBorders = false;
            // Width 92, so the column spans 158 to 250.
            this.m_txExistingDHAATTo.Size = new System.Drawing.Size(92, 25);
            this.m_txExistingDHAATTo.Text = "Ix Received";

            // m_txExistingDHAATFrom
            this.m_txExistingDHAATFrom.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The proposed-to-existing figure sits under the "DHAAT From" heading. The To and From
            // columns are the two directions of the same station pair.
            this.m_txExistingDHAATFrom.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "DHAATProposedToExisting", "")});
            // Starts where the 92-wide DHAAT To column ends: 158 + 92 = 250.
            this.m_txExistingDHAATFrom.Location = new System.Drawing.Point(250, 0);
            this.m_txExistingDHAATFrom.Name = "m_txExistingDHAATFrom";
            this.m_txExistingDHAATFrom.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txExistingDHAATFrom.ParentStyleUsing.UseBorders = false;
            // Width 108, the widest of the middle columns, ending at 250 + 108 = 358.
            this.m_txExistingDHAATFrom.Size = new System.Drawing.Size(108, 25);
            this.m_txExistingDHAATFrom.Text = "IxCaused";

            // m_txExistingClearance
            this.m_txExistingClearance.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // Fills the column under the "Clearance" heading in xrTableRow1.
            this.m_txExistingClearance.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "DHAATClrearance", "")});
            // 250 + 108 = 358, the end of the DHAAT From column.
            this.m_txExistingClearance.Location = new System.Drawing.Point(358, 0);
            this.m_txExistingClearance.Name = "m_txExistingClearance";
            this.m_txExistingClearance.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txExistingClearance.ParentStyleUsing.UseBorders = false;
            this.m_txExistingClearance.Size = new System.Drawing.Size(84, 25);
            this.m_txExistingClearance.Text = "Modulation";

            // m_txExistingERP
            this.m_txExistingERP.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.m_txExistingERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "ExistingERP", "")});
            // 358 + 84 = 442. This edge coincides with the start of the proposed Antenna Pattern
            // column in the header.
            this.m_txExistingERP.Location = new System.Drawing.Point(442, 0);
            this.m_txExistingERP.Name = "m_txExistingERP";
            this.m_txExistingERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txExistingERP.ParentStyleUsing.UseBorders = false;
            this.m_txExistingERP.Size = new System.Drawing.Size(83, 25);
            this.m_txExistingERP.Text = "ERP";

            // m_txExistingAntennaHeight
            this.m_txExistingAntennaHeight.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.m_txExistingAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "ExistingAntennaHeight", "")});
            // 442 + 83 = 525. The last column then takes the remaining 117 units.
            this.m_txExistingAntennaHeight.Location = new System.Drawing.Point(525, 0);
            this.m_txExistingAntennaHeight.Name = "m_txExistingAntennaHeight";
            this.m_txExistingAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txExistingAntennaHeight.ParentStyleUsing.UseBorders = false;
            this.m_txExistingAntennaHeight.Size = new System.Drawing.Size(117, 25);
            // Last column ends at 525+117 = 642, the table width.
            this.m_txExistingAntennaHeight.Text = "Antenna Height";

            // PageHeader
            this.PageHeader.Height = 30;
            // Height 30 with no content gives a 30-unit gap between the top margin and the group
            // header on the first page.
            this.PageHeader.Name = "PageHeader";

            // PageFooter
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.m_PageInfo });
            // 30 units leaves 5 spare below the 25-unit page info control placed at Y 0.
            this.PageFooter.Height = 30;
            // The footer prints on every page, so m_PageInfo appears on each one.
            this.PageFooter.Name = "PageFooter";

            // m_PageInfo
            this.m_PageInfo.Location = new System.Drawing.Point(642, 0);
            // X 642 plus width 50 gives a right edge at 692. The tables, which start at 25, end at
            // 667, so this control extends 25 units past them.
            this.m_PageInfo.Name = "m_PageInfo";
            this.m_PageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PageInfo.Size = new System.Drawing.Size(50, 25);
            // Right alignment pushes the text against the control's right edge at 692.
            this.m_PageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // m_GroupHeader
            this.m_GroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			            this.xrTable1,
			            this.lblExisting,
			            this.lblProposed,
			            this.xrTable3,
			            this.xrTable4});
            // The height is the bottom of the lowest control, xrTable1 at Y 117 plus 25 = 142.
            // Moving or resizing a header control means updating this value, or the layout is
            // clipped or padded.
            this.m_GroupHeader.Height = 142;
            // The header's layout is fixed in code. Each control's Y sets the vertical order, not
            // its position in the AddRange list.
            this.m_GroupHeader.Name = "m_GroupHeader";

            // xrTable1
            this.xrTable1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            // Column headings for the existing stations sit directly above the detail rows, at the
            // bottom edge of the group header.
            this.xrTable1.Location = new System.Drawing.Point(25, 117);
            // Y 117 is 92 + 25, directly under the "Existing" label with no gap.
            this.xrTable1.Name = "xrTable1";
            // Table padding is overridden by each cell's own 2-unit padding, so the cells decide
            // the text inset.
            this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            // Turning this off keeps the table's own bold Times New Roman 9.75 instead of the
            // style's font. Every heading cell inherits it.
            this.xrTable1.ParentStyleUsing.UseFont = false;
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow1 });
            // Same width and left edge as xrTable2, so the heading grid sits exactly over the
            // detail grid.
            this.xrTable1.Size = new System.Drawing.Size(642, 25);
            // Shares the style with xrTable2. The heading cells override its back color and
            // borders themselves.
            this.xrTable1.StyleName = "xrControlStyle1";

            // xrTableRow1
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			            this.lbExistingFrequency,
			            this.lblExistingCallsign,
			            this.lblExistingDHAATTo,
			            this.lblExistingDHAATFrom,
			            this.lblExistingClearance,
			            this.lblExistingERP,
			            this.lblExistingAntennaHeight});
            this.xrTableRow1.Name = "xrTableRow1";
            // Row width equals the table width of 642. The seven heading cells fill it with no
            // gap.
            this.xrTableRow1.Size = new System.Drawing.Size(642, 25);

            // lbExistingFrequency
            this.lbExistingFrequency.BackColor = System.Drawing.Color.Gainsboro;
            // Cells draw every side themselves, so adjacent cells share a drawn line and the
            // headings form a closed grid matching the detail rows.
            this.lbExistingFrequency.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // X 0 and width 83, identical to m_txExistingFrequency below it.
            this.lbExistingFrequency.Location = new System.Drawing.Point(0, 0);
            this.lbExistingFrequency.Name = "lbExistingFrequency";
            this.lbExistingFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // Opting out of the style's back color keeps the Gainsboro fill, which sets the header
            // cells apart from the data cells.
            this.lbExistingFrequency.ParentStyleUsing.UseBackColor = false;
            this.lbExistingFrequency.ParentStyleUsing.UseBorders = false;
            this.lbExistingFrequency.Size = new System.Drawing.Size(83, 25);
            // The heading text is fixed and unbound, so it prints the same on every page the
            // header appears on.
            this.lbExistingFrequency.Text = "Frequency";

            // lblExistingCallsign
            this.lblExistingCallsign.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingCallsign.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // Same X as m_txExistingCallsign. Moving one without the other misaligns that column.
            this.lblExistingCallsign.Location = new System.Drawing.Point(83, 0);
            this.lblExistingCallsign.Name = "lblExistingCallsign";
            this.lblExistingCallsign.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingCallsign.ParentStyleUsing.UseBackColor = false;
            this.lblExistingCallsign.ParentStyleUsing.UseBorders = false;
            this.lblExistingCallsign.Size = new System.Drawing.Size(75, 25);
            this.lblExistingCallsign.Text = "Callsign";

            // lblExistingDHAATTo
            this.lblExistingDHAATTo.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingDHAATTo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The DHAAT To heading spans 158 to 250, exactly over the DHAATExistingToProposed
            // values.
            this.lblExistingDHAATTo.Location = new System.Drawing.Point(158, 0);
            this.lblExistingDHAATTo.Name = "lblExistingDHAATTo";
            this.lblExistingDHAATTo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingDHAATTo.ParentStyleUsing.UseBackColor = false;
            this.lblExistingDHAATTo.ParentStyleUsing.UseBorders = false;
            this.lblExistingDHAATTo.Size = new System.Drawing.Size(92, 25);
            this.lblExistingDHAATTo.Text = "DHAAT To";

            // lblExistingDHAATFrom
            this.lblExistingDHAATFrom.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingDHAATFrom.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The DHAAT From heading spans 250 to 358 over the DHAATProposedToExisting values.
            this.lblExistingDHAATFrom.Location = new System.Drawing.Point(250, 0);
            this.lblExistingDHAATFrom.Name = "lblExistingDHAATFrom";
            this.lblExistingDHAATFrom.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingDHAATFrom.ParentStyleUsing.UseBackColor = false;
            this.lblExistingDHAATFrom.ParentStyleUsing.UseBorders = false;
            this.lblExistingDHAATFrom.Size = new System.Drawing.Size(108, 25);
            this.lblExistingDHAATFrom.Text = "DHAAT From";

            // lblExistingClearance
            this.lblExistingClearance.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingClearance.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The Clearance column spans 358 to 442, 84 units, the same as the detail cell under
            // it.
            this.lblExistingClearance.Location = new System.Drawing.Point(358, 0);
            this.lblExistingClearance.Name = "lblExistingClearance";
            this.lblExistingClearance.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingClearance.ParentStyleUsing.UseBackColor = false;
            this.lblExistingClearance.ParentStyleUsing.UseBorders = false;
            this.lblExistingClearance.Size = new System.Drawing.Size(84, 25);
            // This heading names the column. The detail cell under it prints the bound value.
            this.lblExistingClearance.Text = "Clearance";

            // lblExistingERP
            this.lblExistingERP.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingERP.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The ERP heading spans 442 to 525 over ExistingERP.
            this.lblExistingERP.Location = new System.Drawing.Point(442, 0);
            this.lblExistingERP.Name = "lblExistingERP";
            this.lblExistingERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingERP.ParentStyleUsing.UseBackColor = false;
            this.lblExistingERP.ParentStyleUsing.UseBorders = false;
            this.lblExistingERP.Size = new System.Drawing.Size(83, 25);
            this.lblExistingERP.Text = "ERP";

            // lblExistingAntennaHeight
            this.lblExistingAntennaHeight.BackColor = System.Drawing.Color.Gainsboro;
            this.lblExistingAntennaHeight.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The last heading spans 525 to 642 and closes the grid at the table's right edge.
            this.lblExistingAntennaHeight.Location = new System.Drawing.Point(525, 0);
            this.lblExistingAntennaHeight.Name = "lblExistingAntennaHeight";
            this.lblExistingAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblExistingAntennaHeight.ParentStyleUsing.UseBackColor = false;
            this.lblExistingAntennaHeight.ParentStyleUsing.UseBorders = false;
            this.lblExistingAntennaHeight.Size = new System.Drawing.Size(117, 25);
            // Set in the same bold font as every other heading cell, inherited from xrTable1.
            this.lblExistingAntennaHeight.Text = "Antenna Height";

            // lblExisting
            this.lblExisting.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            // Y 92 leaves a 9-unit gap after the proposed values table, which ends at 58+25 = 83.
            this.lblExisting.Location = new System.Drawing.Point(25, 92);
            // Left edge 25, like every table, so the title lines up with the first column.
            this.lblExisting.Name = "lblExisting";
            this.lblExisting.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // Keeps the bold font set on the label instead of the style's font.
            this.lblExisting.ParentStyleUsing.UseFont = false;
            // 100 units wide, enough for the word at this font. Longer text would need a wider
            // label.
            this.lblExisting.Size = new System.Drawing.Size(100, 25);
            this.lblExisting.Text = "Existing";

            // lblProposed
            this.lblProposed.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            // The layout runs top to bottom: this label at 0, the proposed headings at 33, the
            // proposed values at 58, the "Existing" label at 92, and the existing headings at 117.
            this.lblProposed.Location = new System.Drawing.Point(25, 0);
            // First control in the header at Y 0. Everything else in the header sits below it.
            this.lblProposed.Name = "lblProposed";
            this.lblProposed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblProposed.ParentStyleUsing.UseFont = false;
            // 67 units wide, narrower than lblExisting's 100. Both share the left edge at 25.
            this.lblProposed.Size = new System.Drawing.Size(67, 25);
            this.lblProposed.Text = "Proposed";

            // xrTable3
            this.xrTable3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            // Y 33 is the label's bottom at 25 plus an 8-unit gap.
            this.xrTable3.Location = new System.Drawing.Point(25, 33);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            // Keeps the table's bold Times New Roman for all five proposed headings.
            this.xrTable3.ParentStyleUsing.UseFont = false;
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow3 });
            // Five proposed columns also total 642: 108+125+92+117+200. The value cells in
            // xrTableRow4 must keep the same widths and positions.
            this.xrTable3.Size = new System.Drawing.Size(642, 25);
            // Same style as the other heading and detail tables. Each heading cell overrides back
            // color and borders.
            this.xrTable3.StyleName = "xrControlStyle1";

            // xrTableRow3
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			            this.lblPropFreq,
			            this.lblPropModulation,
			            this.lblPropERP,
			            this.lblPropAntennaHeight,
			            this.lblPropAntennaPattern});
            // Cell order sets the column order. xrTableRow4 must list its value cells in the same
            // order.
            this.xrTableRow3.Name = "xrTableRow3";
            // Matches the table width. The five heading widths fill it with nothing left over.
            this.xrTableRow3.Size = new System.Drawing.Size(642, 25);

            // lblPropFreq
            this.lblPropFreq.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropFreq.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // X 0, width 108, over m_tcPropFrequency.
            this.lblPropFreq.Location = new System.Drawing.Point(0, 0);
            this.lblPropFreq.Name = "lblPropFreq";
            this.lblPropFreq.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropFreq.ParentStyleUsing.UseBackColor = false;
            this.lblPropFreq.ParentStyleUsing.UseBorders = false;
            this.lblPropFreq.Size = new System.Drawing.Size(108, 25);
            this.lblPropFreq.Text = "Frequency";

            // lblPropModulation
            this.lblPropModulation.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropModulation.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // 0 + 108 = 108. This column is 125 wide, the second widest in the proposed grid.
            this.lblPropModulation.Location = new System.Drawing.Point(108, 0);
            this.lblPropModulation.Name = "lblPropModulation";
            this.lblPropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropModulation.ParentStyleUsing.UseBackColor = false;
            this.lblPropModulation.ParentStyleUsing.UseBorders = false;
            this.lblPropModulation.Size = new System.Drawing.Size(125, 25);
            this.lblPropModulation.Text = "Modulation";

            // lblPropERP
            this.lblPropERP.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropERP.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // 108 + 125 = 233, the end of the Modulation column.
            this.lblPropERP.Location = new System.Drawing.Point(233, 0);
            this.lblPropERP.Name = "lblPropERP";
            this.lblPropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropERP.ParentStyleUsing.UseBackColor = false;
            this.lblPropERP.ParentStyleUsing.UseBorders = false;
            this.lblPropERP.Size = new System.Drawing.Size(92, 25);
            this.lblPropERP.Text = "ERP";

            // lblPropAntennaHeight
            this.lblPropAntennaHeight.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropAntennaHeight.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // 233 + 92 = 325, the end of the ERP column.
            this.lblPropAntennaHeight.Location = new System.Drawing.Point(325, 0);
            this.lblPropAntennaHeight.Name = "lblPropAntennaHeight";
            this.lblPropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaHeight.ParentStyleUsing.UseBackColor = false;
            this.lblPropAntennaHeight.ParentStyleUsing.UseBorders = false;
            this.lblPropAntennaHeight.Size = new System.Drawing.Size(117, 25);
            this.lblPropAntennaHeight.Text = "Antenna Height";

            // lblPropAntennaPattern
            this.lblPropAntennaPattern.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPropAntennaPattern.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // 325 + 117 = 442. This column takes the final 200 units, up to 642.
            this.lblPropAntennaPattern.Location = new System.Drawing.Point(442, 0);
            this.lblPropAntennaPattern.Name = "lblPropAntennaPattern";
            this.lblPropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPropAntennaPattern.ParentStyleUsing.UseBackColor = false;
            this.lblPropAntennaPattern.ParentStyleUsing.UseBorders = false;
            this.lblPropAntennaPattern.Size = new System.Drawing.Size(200, 25);
            // Grey and bold like the other headings, through the inherited table font and the
            // cell's own back color.
            this.lblPropAntennaPattern.Text = "Antenna Pattern";

            // xrTable4
            this.xrTable4.Location = new System.Drawing.Point(25, 58);
            // No font or style name is set on this table, unlike the heading tables, so the
            // proposed values print in the report's own font rather than bold.
            this.xrTable4.Name = "xrTable4";
            // A single bound row: the proposed values appear once per print of the group header,
            // not once per station.
            this.xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow4 });
            // Y 58, set above, is 33 + 25, so the values sit directly under their headings with no
            // gap.
            this.xrTable4.Size = new System.Drawing.Size(642, 25);

            // xrTableRow4
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			            this.m_tcPropFrequency,
			            this.m_txPropModulation,
			            this.m_txPropERP,
			            this.m_txPropAntennaHeight,
			            this.m_txPropAntennaPattern});
            this.xrTableRow4.Name = "xrTableRow4";
            // Same width as xrTable3. The value cells must keep the heading cells' widths so each
            // value stays under its heading.
            this.xrTableRow4.Size = new System.Drawing.Size(642, 25);

            // m_tcPropFrequency
            this.m_tcPropFrequency.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // Bound to the same source as the detail rows, so the value comes from the row current
            // when the header prints.
            this.m_tcPropFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "PropFrequency", "")});
            // X 0, width 108, directly under lblPropFreq.
            this.m_tcPropFrequency.Location = new System.Drawing.Point(0, 0);
            this.m_tcPropFrequency.Name = "m_tcPropFrequency";
            this.m_tcPropFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // Opting out of the style's borders leaves the cell's own BorderSide.All, so the value
            // row is fully ruled like the headings above it.
            this.m_tcPropFrequency.ParentStyleUsing.UseBorders = false;
            this.m_tcPropFrequency.Size = new System.Drawing.Size(108, 25);
            this.m_tcPropFrequency.Text = "m_tcPropFrequency";

            // m_txPropModulation
            this.m_txPropModulation.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // Reads PropModulation from whatever row is current when the header prints.
            this.m_txPropModulation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "PropModulation", "")});
            // X 108, under lblPropModulation, 125 wide.
            this.m_txPropModulation.Location = new System.Drawing.Point(108, 0);
            this.m_txPropModulation.Name = "m_txPropModulation";
            this.m_txPropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txPropModulation.ParentStyleUsing.UseBorders = false;
            this.m_txPropModulation.Size = new System.Drawing.Size(125, 25);
            this.m_txPropModulation.Text = "m_txPropModulation";

            // m_txPropERP
            this.m_txPropERP.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // ERP for the proposed station, under the proposed ERP heading.
            this.m_txPropERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "PropERP", "")});
            // 108 + 125 = 233, the same as lblPropERP.
            this.m_txPropERP.Location = new System.Drawing.Point(233, 0);
            this.m_txPropERP.Name = "m_txPropERP";
            this.m_txPropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txPropERP.ParentStyleUsing.UseBorders = false;
            this.m_txPropERP.Size = new System.Drawing.Size(92, 25);
            this.m_txPropERP.Text = "m_txPropERP";

            // m_txPropAntennaHeight
            this.m_txPropAntennaHeight.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.m_txPropAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "PropAntennaHeight", "")});
            // 233 + 92 = 325, the same as lblPropAntennaHeight.
            this.m_txPropAntennaHeight.Location = new System.Drawing.Point(325, 0);
            this.m_txPropAntennaHeight.Name = "m_txPropAntennaHeight";
            this.m_txPropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txPropAntennaHeight.ParentStyleUsing.UseBorders = false;
            this.m_txPropAntennaHeight.Size = new System.Drawing.Size(117, 25);
            this.m_txPropAntennaHeight.Text = "m_txPropAntennaHeight";

            // m_txPropAntennaPattern
            this.m_txPropAntennaPattern.Borders = DevExpress.XtraPrinting.BorderSide.All;
            // The widest proposed value column, 200 units, for the antenna pattern text.
            this.m_txPropAntennaPattern.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BbindingSource, "PropAntennaPattern", "")});
            // 325 + 117 = 442. The cell then runs to 642, closing the row.
            this.m_txPropAntennaPattern.Location = new System.Drawing.Point(442, 0);
            this.m_txPropAntennaPattern.Name = "m_txPropAntennaPattern";
            this.m_txPropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_txPropAntennaPattern.ParentStyleUsing.UseBorders = false;
            this.m_txPropAntennaPattern.Size = new System.Drawing.Size(200, 25);
            this.m_txPropAntennaPattern.Text = "m_txPropAntennaPattern";

            // DHAATReportOverview
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			            this.m_Detail,
			            this.PageHeader,
			            this.PageFooter,
			            this.m_GroupHeader});
            // The cells bind through this binding source. The list constructor gives it rows
            // after this method returns.
            this.DataSource = this.m_BbindingSource;
            // Margins take left, right, top and bottom in hundredths of an inch: one inch on the
            // left, top and bottom, and 0.52 inch on the right. Content is laid out from the left
            // margin, with tables spanning 25 to 667 and the page info control reaching 692.
            this.Margins = new System.Drawing.Printing.Margins(100, 52, 100, 100);

            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BbindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
