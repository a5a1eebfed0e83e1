using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using LibCore;
using LibControls.ColorSelector;

namespace LibControls
{
  /// <summary>
  /// Class to hold a hatched brush.
  /// </summary>
  /// <remarks>
  /// <para>This class provides the ability to specify a Hatch Style, a
  /// background color and a foreground color for a hatched brush.
  /// By default the background color has an alpha value of 50 to assist
  /// in seeing different layers when more than one brush is used.
  /// For ease of use there are also HatchStyle, BackColor and ForeColor
  /// properties that provide access to the underlying data.</para>
  /// </remarks>
  [Serializable, TypeConverter(typeof(PropertyGridSorter))]
  public class HatchedBrushPlus : ICloneable, ISerializable
  {
    #region Constants
    public const int c_Schema = 1;
    #endregion
    #region Private Data
    private HatchStyle m_HatchStyle = HatchStyle.DiagonalCross;
    /// <summary>
    /// Alpha 50 of 255 leaves the colour about 80% transparent, so layers drawn underneath stay
    /// visible.
    /// </summary>
    private Color m_BackColor = Color.FromArgb( 50, Color.BlanchedAlmond );
    private Color m_ForeColor = Color.FromArgb( 50, Color.DarkGoldenrod );
    #endregion
    #region Construction
    /// <summary>
    /// Creates a HatchedBrush, the default HatchStyle is DiagonalCross,
    /// the BackColor is Color.FromArgb(50, Color.BlanchedAlmond) and
    /// the Fore Color is Color.FromArgb(50, Color.DarkGoldenrod).
    /// </summary>
    public HatchedBrushPlus()
    {
    }
    /// <summary>
    /// Creates a HatchedBrushPlus.
    /// </summary>
    /// <param name="a_BackColor"> The background color of the brush.</param>
    /// <param name="a_ForeColor"> The foreground color of the brush.</param>
    /// <param name="a_HatchStyle"> The type of HatchStyle required.</param>
    public HatchedBrushPlus( Color a_BackColor, Color a_ForeColor, HatchStyle a_HatchStyle )
    {
      // The arguments are stored as given, with no change to their alpha.
      m_BackColor = a_BackColor;
      m_ForeColor = a_ForeColor;
      m_HatchStyle = a_HatchStyle;
    }

    /// <summary>
    /// Create a HatchedBrush as a clone of an existing HatchedBrush.
    /// </summary>
    /// <param name="rhs">The HatchedBrush to clone.</param>
    public HatchedBrushPlus( HatchedBrushPlus rhs )
    {
      m_HatchStyle = rhs.m_HatchStyle;
      m_BackColor = rhs.m_BackColor;
      m_ForeColor = rhs.m_ForeColor;
    }

    /// <summary>
    /// Provides a Clone method returning a new HatchedBrush. For interface
    /// function, return Object (not HatchedBrush).
    /// </summary>
    Object ICloneable.Clone() { return Clone(); }
    /// <summary>
    /// Create and return a clone of an existing HatchedBrush.
    /// </summary>
    /// <remarks>
    /// For normal class use it would make sense to
    /// have this defined to return HatchedBrush, but the interface
    /// needs the above prototype.
    /// </remarks>
    public HatchedBrushPlus Clone()
    {
      // Only value-type fields are copied, so the clone shares no state with this object.
      return new HatchedBrushPlus( this );
    }
    #endregion
    #region Properties
    /// <summary>
    /// Style of hatched brush to be used; default is DiagonalCross.
    /// </summary>
    [Description("Brush Hatch Style")]
    [Editor(typeof(HatchStyleSelector), typeof(UITypeEditor)),
    Category("Brush Properties"),
    DisplayName("Hatch Style"), PropertyGridOrder(0),
    Browsable(true)]
    public HatchStyle HatchStyle
    {
      get { return m_HatchStyle; }
      set { m_HatchStyle = value; }
    }
    /// <summary>
    /// Back color of hatched brush; default is Color.FromArgb(50, Color.BlanchedAlmond).
    /// </summary>
    [Description("Back Color")]
    [Editor(typeof(UIModalEditor), typeof(UITypeEditor)), 
    Category("Brush Properties"),
    DisplayName("Back Color"), PropertyGridOrder(1),
    Browsable(true), UIEditor("LibControls.ColorSelector.ColorSelectorControl","Color Selector",true,"LibControls.ColorSelector.ColorSelectorControl.PaintValue")]
    public Color BackColor
    {
      get { return m_BackColor; }
      set { m_BackColor = value; }
    }
    /// <summary>
    /// Fore color of hatched brush; default is Color.FromArgb(50, Color.DarkGoldenrod).
    /// </summary>
    [Description("Fore Color")]
    [Editor(typeof(UIModalEditor), typeof(UITypeEditor)),
    Category("Brush Properties"),
    DisplayName("Fore Color"), PropertyGridOrder(2),
    Browsable(true), UIEditor("LibControls.ColorSelector.ColorSelectorControl","Color Selector",true,"LibControls.ColorSelector.ColorSelectorControl.PaintValue")]
    public Color ForeColor
    {
      get { return m_ForeColor; }
      set { m_ForeColor = value; }
    }
    #endregion
    #region Methods
    #region Brush creation
    /// <summary>
    /// Creates the hatch brush described by this object.
    /// </summary>
    private Brush CreateBrush()
    {
      // HatchBrush takes the fore colour before the back colour, the reverse of this class's own
      // constructor order.
      return new HatchBrush( m_HatchStyle, m_ForeColor, m_BackColor );
    }
    #endregion
    #region Serialization and ToString override
    /// <summary>
    /// Constructor therequired by the <see cref="System.Runtime.Serialization.ISerializable"/> interface.
    /// </summary>
    protected HatchedBrushPlus( SerializationInfo info, StreamingContext context )
    {
      // The schema value is read but not used to branch, so every stored stream must hold all
      // three keys below or GetValue throws a SerializationException.
      int schema = info.GetInt32( "c_Schema" );
      // Values come back by key, not by position, so the order of these reads need not match the
      // order in GetObjectData.
      m_HatchStyle = (HatchStyle)info.GetValue( "m_HatchStyle", typeof( HatchStyle ) );
      m_BackColor = (Color)info.GetValue( "m_BackColor", typeof( Color ) );
      m_ForeColor = (Color)info.GetValue( "m_ForeColor", typeof( Color ) );
    }
    /// <summary>
    /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
    /// </summary>
    /// <remarks>The caller should ensure that this funtion has a link demand for security permission SerializationFormatter set to <see cref="System.Security.Permissions.SecurityAction.Demand"/>.</remarks>
    /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
    /// <param name="context">The destination (<see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
    [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
    public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      // The schema number is written first under the key "c_Schema"; the deserializing constructor
      // reads it back under the same key, so renaming any key here breaks loading of saved
      // brushes.
      info.AddValue( "c_Schema", HatchedBrushPlus.c_Schema );
      info.AddValue( "m_HatchStyle", m_HatchStyle );
      info.AddValue( "m_BackColor", m_BackColor );
      info.AddValue( "m_ForeColor", m_ForeColor );
    }
    /// <summary>
    /// Provides a text representation of the hatched brush.
    /// </summary>
    public override string ToString()
    {
      return "Hatched Brush";
    }
    #endregion
    #endregion
  }
  /// <summary>
  /// Custom style selector component.
  /// </summary>
  public class HatchStyleSelector : UITypeEditor
  {
    /// <summary>
    /// Determines the editor style.
    /// </summary>
    /// <remarks>The <c>GetEditStyle</c> method determines how the user interface is
    /// displayed, for example, as a simple text entry box, a combination
    /// box, or as a Form style dialog box.</remarks>
    /// <param name="context">Indicates the object context with extra information about the context in which the
    /// editor is used.</param>
    /// <returns>Always returns <see cref="System.Drawing.Design.UITypeEditorEditStyle.None"/>, so the control
    /// responds to mouse click events to allow the user to change the value of the property.</returns>
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
    {
      // With None the grid shows no drop-down or dialog button, and this editor supplies only the
      // preview painting.
      return UITypeEditorEditStyle.None;
    }
    /// <summary>
    /// Determines if the method(s) in the associated type can be used to paint the contents of the value
    /// parameter.
    /// </summary>
    /// <remarks>A UI type editor supports painting individual instances of the type that it is designed to
    /// handle. If the method returns true, it must override the
    /// <see cref="LibControls.HatchStyleSelector.PaintValue"/> method.</remarks>
    /// <param name="context">Indicates the object context with extra information about the context in which the
    /// <see cref="LibControls.HatchStyleSelector.PaintValue"/> method is called.</param>
    /// <returns>Always returns true.</returns>
    public override bool GetPaintValueSupported( System.ComponentModel.ITypeDescriptorContext context )
    {
      return true;
    }
    /// <summary>
    /// Paints a representative value of the specified value to the specified canvas.
    /// </summary>
    /// <remarks>The value is painted as a rectangle filled with the hatch style, using the window text
    /// color on the window color.</remarks>
    /// <param name="e">An <see cref="System.Drawing.Design.PaintValueEventArgs"/> that indicates the value to
    /// paint and the drawing surface to use.</param>
    public override void PaintValue( System.Drawing.Design.PaintValueEventArgs e )
    {
      if( e.Value != null )
      {
        // The cast throws InvalidCastException if the property being previewed is not a
        // HatchStyle.
        HatchStyle hs = (HatchStyle)e.Value;
        Rectangle r = e.Bounds;
        // System colours are used so the preview follows the user's Windows colour scheme rather
        // than the brush's own colours.
        Brush b = new HatchBrush(hs, SystemColors.WindowText, SystemColors.Window);
        try
        {
          // The graphics state is saved so that the changed rendering origin does not leak into
          // later drawing by the host control.
          GraphicsState gs = e.Graphics.Save();
          // Setting the rendering origin to the corner of the cell makes the pattern start at the
          // same phase in every preview, whatever the cell's position on the control.
          e.Graphics.RenderingOrigin = new Point(r.X, r.Y);
          e.Graphics.FillRectangle(b, r);
          e.Graphics.Restore(gs);
        }
        finally
        {
          // The brush holds a GDI+ handle, so it is disposed even when filling throws.
          b.Dispose();
        }
      }
    }
  }
}
