namespace LibRadioControls.Interference
{
    partial class DHAATReportMap
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel lblProposed;
        private DevExpress.XtraReports.UI.XRTableCell lblFrequency;
        private DevExpress.XtraReports.UI.XRTableCell lblModulation;
        private DevExpress.XtraReports.UI.XRTableCell lblERP;
        private DevExpress.XtraReports.UI.XRTableCell lblAntennaHeight;
        private DevExpress.XtraReports.UI.XRTableCell lblAntennaPattern;
        private DevExpress.XtraReports.UI.XRTable m_Table;
        private DevExpress.XtraReports.UI.XRTableRow m_TableRow;
        private DevExpress.XtraReports.UI.XRTable m_ReportTable;
        private DevExpress.XtraReports.UI.XRTableRow m_ReportTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropFrequency;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropModulation;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropERP;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropAntennaHeight;
        private DevExpress.XtraReports.UI.XRTableCell m_tcPropAntennaPattern;
        private DevExpress.XtraReports.UI.XRPictureBox m_MapBox;
        private System.Windows.Forms.BindingSource m_BindingSource;
        private DevExpress.XtraReports.UI.XRPageInfo m_PageInfo;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void Initialize()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.m_MapBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.m_BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblProposed = new DevExpress.XtraReports.UI.XRLabel();
            this.m_ReportTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_ReportTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblAntennaPattern = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_Table = new DevExpress.XtraReports.UI.XRTable();
            this.m_TableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcPropFrequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropModulation = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropERP = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropAntennaHeight = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcPropAntennaPattern = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.m_PageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ReportTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_MapBox,
            this.lblProposed,
            this.m_ReportTable,
            this.m_Table});
            this.Detail.Height = 462;
            this.Detail.Name = "Detail";
            // 
            // m_MapBox
            // 
            this.m_MapBox.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.m_MapBox.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", this.m_BindingSource, "FootprintBitmap", "")});
            this.m_MapBox.Location = new System.Drawing.Point(67, 100);
            this.m_MapBox.Name = "m_MapBox";
            this.m_MapBox.ParentStyleUsing.UseBorders = false;
            this.m_MapBox.Size = new System.Drawing.Size(516, 350);
            this.m_MapBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // m_BindingSource
            // 
            this.m_BindingSource.DataSource = typeof(LibRadioControls.TwoInterferingRadios);
            // 
            // lblProposed
            // 
            this.lblProposed.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblProposed.Location = new System.Drawing.Point(0, 8);
            this.lblProposed.Name = "lblProposed";
            this.lblProposed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblProposed.ParentStyleUsing.UseFont = false;
            this.lblProposed.Size = new System.Drawing.Size(67, 25);
            this.lblProposed.Text = "Proposed";
            // 
            // m_ReportTable
            // 
            this.m_ReportTable.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_ReportTable.Location = new System.Drawing.Point(0, 42);
            this.m_ReportTable.Name = "m_ReportTable";
            this.m_ReportTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            this.m_ReportTable.ParentStyleUsing.UseFont = false;
            this.m_ReportTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_ReportTableRow});
            this.m_ReportTable.Size = new System.Drawing.Size(642, 25);
            this.m_ReportTable.StyleName = "xrControlStyle1";
            // 
            // m_ReportTableRow
            // 
            this.m_ReportTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.lblFrequency,
            this.lblModulation,
            this.lblERP,
            this.lblAntennaHeight,
            this.lblAntennaPattern});
            this.m_ReportTableRow.Name = "m_ReportTableRow";
            this.m_ReportTableRow.Size = new System.Drawing.Size(642, 25);
            // 
            // lblFrequency
            // 
            this.lblFrequency.BackColor = System.Drawing.Color.Gainsboro;
            this.lblFrequency.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lblFrequency.Location = new System.Drawing.Point(0, 0);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblFrequency.ParentStyleUsing.UseBackColor = false;
            this.lblFrequency.ParentStyleUsing.UseBorders = false;
            this.lblFrequency.Size = new System.Drawing.Size(108, 25);
            this.lblFrequency.Text = "Frequency";
            // 
            // lblModulation
            // 
            this.lblModulation.BackColor = System.Drawing.Color.Gainsboro;
            this.lblModulation.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lblModulation.Location = new System.Drawing.Point(108, 0);
            this.lblModulation.Name = "lblModulation";
            this.lblModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblModulation.ParentStyleUsing.UseBackColor = false;
            this.lblModulation.ParentStyleUsing.UseBorders = false;
            this.lblModulation.Size = new System.Drawing.Size(125, 25);
            this.lblModulation.Text = "Modulation";
            // 
            // lblERP
            // 
            this.lblERP.BackColor = System.Drawing.Color.Gainsboro;
            this.lblERP.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lblERP.Location = new System.Drawing.Point(233, 0);
            this.lblERP.Name = "lblERP";
            this.lblERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblERP.ParentStyleUsing.UseBackColor = false;
            this.lblERP.ParentStyleUsing.UseBorders = false;
            this.lblERP.Size = new System.Drawing.Size(92, 25);
            this.lblERP.Text = "ERP";
            // 
            // lblAntennaHeight
            // 
            this.lblAntennaHeight.BackColor = System.Drawing.Color.Gainsboro;
            this.lblAntennaHeight.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lblAntennaHeight.Location = new System.Drawing.Point(325, 0);
            this.lblAntennaHeight.Name = "lblAntennaHeight";
            this.lblAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAntennaHeight.ParentStyleUsing.UseBackColor = false;
            this.lblAntennaHeight.ParentStyleUsing.UseBorders = false;
            this.lblAntennaHeight.Size = new System.Drawing.Size(117, 25);
            this.lblAntennaHeight.Text = "Antenna Height";
            // 
            // lblAntennaPattern
            // 
            this.lblAntennaPattern.BackColor = System.Drawing.Color.Gainsboro;
            this.lblAntennaPattern.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lblAntennaPattern.Location = new System.Drawing.Point(442, 0);
            this.lblAntennaPattern.Name = "lblAntennaPattern";
            this.lblAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAntennaPattern.ParentStyleUsing.UseBackColor = false;
            this.lblAntennaPattern.ParentStyleUsing.UseBorders = false;
            this.lblAntennaPattern.Size = new System.Drawing.Size(200, 25);
            this.lblAntennaPattern.Text = "Antenna Pattern";
            // 
            // m_Table
            // 
            this.m_Table.Location = new System.Drawing.Point(0, 67);
            this.m_Table.Name = "m_Table";
            this.m_Table.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_TableRow});
            this.m_Table.Size = new System.Drawing.Size(642, 25);
            // 
            // m_TableRow
            // 
            this.m_TableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcPropFrequency,
            this.m_tcPropModulation,
            this.m_tcPropERP,
            this.m_tcPropAntennaHeight,
            this.m_tcPropAntennaPattern});
            this.m_TableRow.Name = "m_TableRow";
            this.m_TableRow.Size = new System.Drawing.Size(642, 25);
            // 
            // m_tcPropFrequency
            // 
            this.m_tcPropFrequency.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.m_tcPropFrequency.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropFrequency", "")});
            this.m_tcPropFrequency.Location = new System.Drawing.Point(0, 0);
            this.m_tcPropFrequency.Name = "m_tcPropFrequency";
            this.m_tcPropFrequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropFrequency.ParentStyleUsing.UseBorders = false;
            this.m_tcPropFrequency.Size = new System.Drawing.Size(108, 25);
            this.m_tcPropFrequency.Text = "m_tcPropFrequency";
            // 
            // m_tcPropModulation
            // 
            this.m_tcPropModulation.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.m_tcPropModulation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropModulation", "")});
            this.m_tcPropModulation.Location = new System.Drawing.Point(108, 0);
            this.m_tcPropModulation.Name = "m_tcPropModulation";
            this.m_tcPropModulation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropModulation.ParentStyleUsing.UseBorders = false;
            this.m_tcPropModulation.Size = new System.Drawing.Size(125, 25);
            this.m_tcPropModulation.Text = "m_tcPropModulation";
            // 
            // m_tcPropERP
            // 
            this.m_tcPropERP.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.m_tcPropERP.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropERP", "")});
            this.m_tcPropERP.Location = new System.Drawing.Point(233, 0);
            this.m_tcPropERP.Name = "m_tcPropERP";
            this.m_tcPropERP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropERP.ParentStyleUsing.UseBorders = false;
            this.m_tcPropERP.Size = new System.Drawing.Size(92, 25);
            this.m_tcPropERP.Text = "m_tcPropERP";
            // 
            // m_tcPropAntennaHeight
            // 
            this.m_tcPropAntennaHeight.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.m_tcPropAntennaHeight.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaHeight", "")});
            this.m_tcPropAntennaHeight.Location = new System.Drawing.Point(325, 0);
            this.m_tcPropAntennaHeight.Name = "m_tcPropAntennaHeight";
            this.m_tcPropAntennaHeight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropAntennaHeight.ParentStyleUsing.UseBorders = false;
            this.m_tcPropAntennaHeight.Size = new System.Drawing.Size(117, 25);
            this.m_tcPropAntennaHeight.Text = "m_tcPropAntennaHeight";
            // 
            // m_tcPropAntennaPattern
            // 
            this.m_tcPropAntennaPattern.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.m_tcPropAntennaPattern.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.m_BindingSource, "PropAntennaPattern", "")});
            this.m_tcPropAntennaPattern.Location = new System.Drawing.Point(442, 0);
            this.m_tcPropAntennaPattern.Name = "m_tcPropAntennaPattern";
            this.m_tcPropAntennaPattern.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcPropAntennaPattern.ParentStyleUsing.UseBorders = false;
            this.m_tcPropAntennaPattern.Size = new System.Drawing.Size(200, 25);
            this.m_tcPropAntennaPattern.Text = "m_tcPropAntennaPattern";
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
            this.m_PageInfo.Location = new System.Drawing.Point(600, 0);
            this.m_PageInfo.Name = "m_PageInfo";
            this.m_PageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_PageInfo.Size = new System.Drawing.Size(50, 25);
            this.m_PageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // DHAATReportMap
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter});
            this.DataSource = this.m_BindingSource;
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ReportTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
