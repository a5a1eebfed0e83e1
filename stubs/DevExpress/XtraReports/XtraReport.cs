// Stands in for DevExpress.XtraReports.UI.XtraReport (a DevExpress report; no report engine is rebuilt):
// CreateDocument lays its bands out page by page into its PrintingSystem (see ReportUI.cs), which the
// preview form shows; Pages joins other reports' pages after its own; ExportToPdf writes the document (made
// first when there is none yet) as a PDF file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Band, ISupportInitialize
    {
        private PrintingSystem m_PrintingSystem;

        public XtraReport()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
        public object DataSource { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        public PrintingSystem PrintingSystem
        {
            get { return m_PrintingSystem ?? (m_PrintingSystem = new PrintingSystem()); }
        }

        public bool Landscape
        {
            get { return PrintingSystem.PageSettings.Landscape; }
            set { PrintingSystem.PageSettings.Landscape = value; }
        }

        /// <summary>Paper width in 1/100 inch.</summary>
        public int PageWidth { get { return (int)PrintingSystem.PageSettings.PageSize.Width; } }

        internal new float ContentWidth { get { return PageWidth - Margins.Left - Margins.Right; } }

        /// <summary>The pages of the report's document; AddRange joins another report's pages after them.</summary>
        public PageList Pages
        {
            get { return new PageList(PrintingSystem); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The records the detail band is printed for; without a data source, one empty record.</summary>
        private IEnumerable Records()
        {
            object l_Source = DataSource is IListSource l_ListSource ? l_ListSource.GetList() : DataSource;
            if (l_Source == null)
                return new object[] { null };
            if (l_Source is IEnumerable l_Items && !(l_Source is string))
                return l_Items;
            return new object[] { l_Source };
        }

        public void CreateDocument()
        {
            PrintingSystem l_System = PrintingSystem;
            l_System.PageSettings.Margins = Margins;
            l_System.ClearDocument();
            new ReportLayout(this).Run();
            l_System.OnDocumentChanged();
        }

        public void ExportToPdf(string a_FileName)
        {
            // As the library: a document already made (and pages joined to it) is written as it is.
            if (PrintingSystem.Pages.Count == 0)
                CreateDocument();
            PdfExport.Write(PrintingSystem, a_FileName);
        }

        /// <summary>Puts the bands on pages: header at the top, footer at the bottom, details in between.</summary>
        private class ReportLayout
        {
            private readonly XtraReport m_Report;
            private readonly List<List<Brick>> m_Pages = new List<List<Brick>>();
            private readonly SizeF m_PageSize;
            private readonly PageFooterBand m_Footer;
            private float m_Y, m_Bottom, m_HeaderEnd;

            public ReportLayout(XtraReport a_Report)
            {
                m_Report = a_Report;
                m_PageSize = a_Report.PrintingSystem.PageSettings.PageSize;
                m_Footer = a_Report.Bands.Find<PageFooterBand>();
            }

            private List<Brick> Page { get { return m_Pages[m_Pages.Count - 1]; } }

            public void Run()
            {
                Margins l_Margins = m_Report.Margins;
                DetailBand l_Detail = m_Report.Bands.Find<DetailBand>();
                GroupHeaderBand l_Group = m_Report.Bands.Find<GroupHeaderBand>();
                NewPage();
                // No group fields: one group, whose header binds to the first record.
                IEnumerator l_Records = m_Report.Records().GetEnumerator();
                if (l_Group != null)
                    PrintBand(l_Group, l_Records.MoveNext() ? l_Records.Current : null);
                if (l_Detail != null)
                {
                    object l_Previous = null;
                    bool l_First = true;
                    foreach (object l_Record in m_Report.Records())
                    {
                        if (!l_First && l_Detail.PageBreak == PageBreak.AfterBand || l_Detail.PageBreak == PageBreak.BeforeBand && m_Y > m_HeaderEnd)
                            NewPage();
                        if (m_Y + l_Detail.PrintHeight > m_Bottom && m_Y > m_HeaderEnd)
                            NewPage();
                        PrintBand(l_Detail, l_Record);
                        l_Previous = l_Record;
                        l_First = false;
                    }
                }
                for (int i = 0; i < m_Pages.Count; i++)
                    m_Report.PrintingSystem.GetPage(i, Color.White).Bricks.AddRange(m_Pages[i]);
                m_Report.PrintingSystem.NumberPages();
            }

            private void NewPage()
            {
                Margins l_Margins = m_Report.Margins;
                m_Pages.Add(new List<Brick>());
                TopMarginBand l_Top = m_Report.Bands.Find<TopMarginBand>();
                if (l_Top != null)
                    PrintBandAt(l_Top, null, 0);
                BottomMarginBand l_BottomMargin = m_Report.Bands.Find<BottomMarginBand>();
                if (l_BottomMargin != null)
                    PrintBandAt(l_BottomMargin, null, m_PageSize.Height - l_Margins.Bottom);
                m_Bottom = m_PageSize.Height - l_Margins.Bottom;
                if (m_Footer != null)
                {
                    m_Bottom -= m_Footer.PrintHeight;
                    PrintBandAt(m_Footer, null, m_Bottom);
                }
                m_Y = l_Margins.Top;
                PageHeaderBand l_Header = m_Report.Bands.Find<PageHeaderBand>();
                if (l_Header != null)
                    PrintBand(l_Header, null);
                m_HeaderEnd = m_Y;
            }

            private void PrintBand(Band a_Band, object a_Record)
            {
                PrintBandAt(a_Band, a_Record, m_Y);
                m_Y += a_Band.PrintHeight;
            }

            private void PrintBandAt(Band a_Band, object a_Record, float a_Y)
            {
                a_Band.PrintChildren(Page, new PointF(m_Report.Margins.Left, a_Y), a_Record);
            }
        }
    }
}
