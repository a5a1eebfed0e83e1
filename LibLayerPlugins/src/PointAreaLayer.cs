/*
 * Holds a list of IPointArea objects, exposed through a property, as a map layer. Draw only times
 * itself and logs the duration. After base initialization succeeds, Initialize with parameters
 * always resets the name to "Point|Area Layer", replacing any name passed to the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Graphics;
using LibControls.Editors;
using LibControls.Maps;
using LibInterfaces;
using LibLabelEngine;
using LibGeotools.Geometries;

namespace LibLayerPlugins
{
	[MapLayerDisplayableAttribute(false, "Point|Area Layer")]
	public class PointAreaLayer : Layer
	{
		/// <summary>
		/// Starts null; nothing in this class fills it.
		/// </summary>
		protected List<IPointArea> m_PointAreaObjectList = null;
		protected DrawingStyle m_DefaultDrawingStyle;

		public List<IPointArea> PointAreaObjectList
		{
			get
			{
				return m_PointAreaObjectList;
			}
			set
			{
				m_PointAreaObjectList = value;
			}
		}

		private void DrawingStyle_Changed(object sender, System.EventArgs e)
		{
			this.Redraw();
		}

		#region Contructor

		public PointAreaLayer()
			: this("Point|Area Layer")
		{
		}

		public PointAreaLayer(string a_Name)
			: base(a_Name)
		{
		}

		#endregion

		protected static DataRepository internalGetAllLayerDataSources()
		{
			return null;
		}

		public override bool Initialize()
		{
			return base.Initialize();
		}

		/// <summary>
		/// The name is overwritten with the fixed default whatever the parameters hold, but only
		/// when base initialization succeeds.
		/// </summary>
		public override bool Initialize(params object[] a_InitParams)
		{
			if (!base.Initialize(a_InitParams))
			{
				return false;
			}

			Name = "Point|Area Layer";
			return true;
		}

		/// <summary>
		/// Logs the elapsed time of an empty timed section under the layer's name.
		/// </summary>
		public override void Draw(System.Drawing.Graphics a_Graphics)
		{
			PerfTimer t = new PerfTimer();
			t.Start();
			
			Log.Debug(this.Name + " Layer Draw() took " + t.Stop() + " ms.");
		}

		private void DrawingStyleButton_ToolClick(object a_Sender, System.EventArgs a_EventArgs)
		{

		}
	}
}
