namespace LibRadioControls.Editors
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;

  using LibCore.Data;
  using LibRadioEngineering.Antenna;

  /// <summary>
  /// Polar plot of one plane of an antenna pattern: the horizontal plane with north up and angles
  /// clockwise, the vertical plane with the horizon to the right. Values are relative field
  /// (0..1 of the maximum); the rings mark 0.25 steps.
  /// </summary>
  public class AntennaPatternGraph : UserControl
  {
    private AntennaPattern m_AntennaPattern;
    private AntennaPatternType m_AntennaPatternType = AntennaPatternType.Horizantal;

    public AntennaPatternGraph()
    {
      this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
      this.BackColor = Color.White;
    }

    /// <summary>
    /// Shows the given plane of the pattern (its rotated, final list) and redraws.
    /// </summary>
    public void SetAntennPattern(AntennaPattern a_AntennaPattern, AntennaPatternType a_AntennaPatternType)
    {
      m_AntennaPattern = a_AntennaPattern;
      m_AntennaPatternType = a_AntennaPatternType;
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Graphics g = e.Graphics;
      g.SmoothingMode = SmoothingMode.AntiAlias;

      float l_Radius = Math.Min(ClientSize.Width, ClientSize.Height) / 2f - 20f;
      if (l_Radius <= 0)
        return;
      PointF l_Center = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);

      // Grid: rings at 0.25 steps and spokes every 30 degrees.
      using (Pen l_GridPen = new Pen(Color.LightGray))
      {
        for (int i = 1; i <= 4; i++)
        {
          float r = l_Radius * i / 4f;
          g.DrawEllipse(l_GridPen, l_Center.X - r, l_Center.Y - r, 2 * r, 2 * r);
        }
        for (int l_Angle = 0; l_Angle < 360; l_Angle += 30)
        {
          PointF p = ToScreen(l_Center, l_Radius, l_Angle, 1.0);
          g.DrawLine(l_GridPen, l_Center, p);
          PointF l = ToScreen(l_Center, l_Radius + 10, l_Angle, 1.0);
          string s = l_Angle.ToString();
          SizeF sz = g.MeasureString(s, Font);
          g.DrawString(s, Font, Brushes.Gray, l.X - sz.Width / 2, l.Y - sz.Height / 2);
        }
      }

      if (m_AntennaPattern == null)
        return;
      PolarPointList2D l_List = (m_AntennaPatternType == AntennaPatternType.Vertical) ? m_AntennaPattern.VPatternFinal : m_AntennaPattern.HPatternFinal;
      if (l_List == null || l_List.PolarPointsList == null || l_List.PolarPointsList.Count < 2)
        return;

      List<PolarPoint2D> l_Points = new List<PolarPoint2D>(l_List.PolarPointsList);
      l_Points.Sort(new PolarPoint2D_AngleComparer());
      PointF[] l_Screen = new PointF[l_Points.Count];
      for (int i = 0; i < l_Points.Count; i++)
      {
        double v = l_Points[i].Value;
        if (double.IsNaN(v) || v < 0)
          v = 0;
        l_Screen[i] = ToScreen(l_Center, l_Radius, l_Points[i].Angle, Math.Min(v, 1.0));
      }
      using (Pen l_PatternPen = new Pen(Color.Blue, 2f))
      {
        g.DrawPolygon(l_PatternPen, l_Screen);
      }
    }

    /// <summary>
    /// Horizontal plane: 0 at the top, clockwise. Vertical plane: 0 (the horizon) to the right,
    /// positive angles (down tilt) clockwise.
    /// </summary>
    private PointF ToScreen(PointF a_Center, float a_Radius, double a_AngleDeg, double a_Value)
    {
      double l_Rad = a_AngleDeg * Math.PI / 180.0;
      double r = a_Radius * a_Value;
      if (m_AntennaPatternType == AntennaPatternType.Vertical)
        return new PointF((float)(a_Center.X + r * Math.Cos(l_Rad)), (float)(a_Center.Y + r * Math.Sin(l_Rad)));
      return new PointF((float)(a_Center.X + r * Math.Sin(l_Rad)), (float)(a_Center.Y - r * Math.Cos(l_Rad)));
    }
  }
}
