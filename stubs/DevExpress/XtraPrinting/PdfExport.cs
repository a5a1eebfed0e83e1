// Stands in for the PDF export of the DevExpress printing system: a minimal PDF 1.4 writer that puts each
// page's text bricks (Helvetica, WinAnsi), filled rectangles and border lines into a PDF file; images are
// not written.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    internal static class PdfExport
    {
        private const float c_Pt = 0.72f; // 1/100 inch to points

        public static void Write(PrintingSystem a_PrintingSystem, string a_FileName)
        {
            List<PrintPage> l_Pages = a_PrintingSystem.Pages;
            if (l_Pages.Count == 0)
                l_Pages = new List<PrintPage> { new PrintPage(a_PrintingSystem.PageSettings.PageSize, Color.White) };
            List<string> l_Objects = new List<string>();
            // 1 catalog, 2 page tree, 3 and 4 fonts, then a page and its content per page.
            l_Objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder l_Kids = new StringBuilder();
            for (int i = 0; i < l_Pages.Count; i++)
                l_Kids.Append(5 + 2 * i).Append(" 0 R ");
            l_Objects.Add("<< /Type /Pages /Kids [" + l_Kids + "] /Count " + l_Pages.Count + " >>");
            l_Objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            l_Objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < l_Pages.Count; i++)
            {
                PrintPage l_Page = l_Pages[i];
                string l_Content = PageContent(l_Page);
                l_Objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>",
                    l_Page.Size.Width * c_Pt, l_Page.Size.Height * c_Pt, 6 + 2 * i));
                l_Objects.Add("<< /Length " + l_Content.Length + " >>\nstream\n" + l_Content + "\nendstream");
            }

            using (FileStream l_File = new FileStream(a_FileName, FileMode.Create, FileAccess.Write))
            {
                List<long> l_Offsets = new List<long>();
                WriteText(l_File, "%PDF-1.4\n");
                for (int i = 0; i < l_Objects.Count; i++)
                {
                    l_Offsets.Add(l_File.Position);
                    WriteText(l_File, (i + 1) + " 0 obj\n" + l_Objects[i] + "\nendobj\n");
                }
                long l_Xref = l_File.Position;
                StringBuilder l_Table = new StringBuilder();
                l_Table.Append("xref\n0 ").Append(l_Objects.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long l_Offset in l_Offsets)
                    l_Table.Append(l_Offset.ToString("0000000000")).Append(" 00000 n \n");
                l_Table.Append("trailer\n<< /Size ").Append(l_Objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
                    .Append(l_Xref).Append("\n%%EOF\n");
                WriteText(l_File, l_Table.ToString());
            }
        }

        private static string PageContent(PrintPage a_Page)
        {
            float l_Height = a_Page.Size.Height;
            StringBuilder l_Out = new StringBuilder();
            foreach (Brick l_Brick in a_Page.Bricks)
            {
                RectangleF r = l_Brick.Rect;
                float l_X = r.X * c_Pt, l_Y = (l_Height - r.Bottom) * c_Pt, l_W = r.Width * c_Pt, l_H = r.Height * c_Pt;
                if (l_Brick.BackColor.A > 0 && !(l_Brick is ImageBrick))
                    l_Out.Append(Rgb(l_Brick.BackColor, "rg")).Append(Num(l_X, l_Y, l_W, l_H)).Append(" re f\n");
                if (l_Brick.Sides != BorderSide.None && l_Brick.BorderWidth > 0)
                {
                    l_Out.Append(Rgb(l_Brick.BorderColor, "RG")).Append(Num(l_Brick.BorderWidth * c_Pt)).Append(" w\n");
                    if ((l_Brick.Sides & BorderSide.Left) != 0) Line(l_Out, l_X, l_Y, l_X, l_Y + l_H);
                    if ((l_Brick.Sides & BorderSide.Top) != 0) Line(l_Out, l_X, l_Y + l_H, l_X + l_W, l_Y + l_H);
                    if ((l_Brick.Sides & BorderSide.Right) != 0) Line(l_Out, l_X + l_W, l_Y, l_X + l_W, l_Y + l_H);
                    if ((l_Brick.Sides & BorderSide.Bottom) != 0) Line(l_Out, l_X, l_Y, l_X + l_W, l_Y);
                }
                TextBrick l_Text = l_Brick as TextBrick;
                if (l_Text != null && !string.IsNullOrEmpty(l_Text.Text))
                    WriteTextBrick(l_Out, l_Text, l_Height);
            }
            return l_Out.ToString();
        }

        private static void WriteTextBrick(StringBuilder a_Out, TextBrick a_Brick, float a_PageHeight)
        {
            // Every font is written as Helvetica or Helvetica-Bold, chosen by its Bold flag alone,
            // and is not embedded. Family and italic are dropped, unlike the DevExpress export,
            // which embeds the fonts used.
            Font l_Font = a_Brick.Font ?? PrintingSystem.DefaultFont;
            float l_Size = l_Font.SizeInPoints;
            // Only explicit line breaks start a new line. Text is neither word-wrapped nor clipped
            // to the brick, so long lines run past its edge.
            string[] l_Lines = a_Brick.Text.Replace("\r", "").Split('\n');
            float l_LineHeight = l_Size * 1.2f / c_Pt; // in 1/100 inch
            RectangleF r = a_Brick.TextRect;
            float l_Block = l_LineHeight * l_Lines.Length;
            float l_Top = a_Brick.StringFormat.LineAlignment == StringAlignment.Center ? r.Y + (r.Height - l_Block) / 2 :
                a_Brick.StringFormat.LineAlignment == StringAlignment.Far ? r.Bottom - l_Block : r.Y;
            a_Out.Append(Rgb(a_Brick.ForeColor, "rg"));
            for (int i = 0; i < l_Lines.Length; i++)
            {
                float l_Width = PrintingSystem.Measure(l_Lines[i], l_Font).Width;
                float l_Left = a_Brick.StringFormat.Alignment == StringAlignment.Center ? r.X + (r.Width - l_Width) / 2 :
                    a_Brick.StringFormat.Alignment == StringAlignment.Far ? r.Right - l_Width : r.X;
                float l_Baseline = l_Top + l_LineHeight * i + l_Size / c_Pt;
                a_Out.Append("BT /").Append(l_Font.Bold ? "F2 " : "F1 ").Append(Num(l_Size)).Append(" Tf ")
                    .Append(Num(Math.Max(r.X, l_Left) * c_Pt, (a_PageHeight - l_Baseline) * c_Pt)).Append(" Td (")
                    .Append(Escape(l_Lines[i])).Append(") Tj ET\n");
            }
        }

        private static void Line(StringBuilder a_Out, float a_X1, float a_Y1, float a_X2, float a_Y2)
        {
            a_Out.Append(Num(a_X1, a_Y1)).Append(" m ").Append(Num(a_X2, a_Y2)).Append(" l S\n");
        }

        private static string Rgb(Color a_Color, string a_Operator)
        {
            return Num(a_Color.R / 255f, a_Color.G / 255f, a_Color.B / 255f) + " " + a_Operator + "\n";
        }

        private static string Num(params float[] a_Values)
        {
            string[] l_Texts = new string[a_Values.Length];
            for (int i = 0; i < a_Values.Length; i++)
                l_Texts[i] = a_Values[i].ToString("0.###", CultureInfo.InvariantCulture);
            return string.Join(" ", l_Texts);
        }

        private static string Escape(string a_Text)
        {
            StringBuilder l_Out = new StringBuilder();
            foreach (char c in a_Text)
            {
                if (c == '\\' || c == '(' || c == ')')
                    l_Out.Append('\\');
                // Characters above 255 become '?', so text outside Latin-1 is lost, whereas the
                // DevExpress export writes Unicode text.
                l_Out.Append(c < 256 ? c : '?');
            }
            return l_Out.ToString();
        }

        /// <summary>Writes text as single bytes (Latin-1, which WinAnsi matches for the letters used).</summary>
        private static void WriteText(Stream a_Stream, string a_Text)
        {
            byte[] l_Bytes = new byte[a_Text.Length];
            for (int i = 0; i < a_Text.Length; i++)
                l_Bytes[i] = (byte)(a_Text[i] < 256 ? a_Text[i] : '?');
            a_Stream.Write(l_Bytes, 0, l_Bytes.Length);
        }
    }
}
