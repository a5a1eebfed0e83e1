/*
 * Draws a road map image fetched through MapPointImage for the current coordinate system. The
 * image is cached together with a clone of the coordinate system it was fetched for and the source
 * rectangle inside it. Draw reuses the cache while the coordinate systems are equal; otherwise it
 * disposes the old image and fetches a new one under a lock. Switching IsBackground chooses the
 * Road style for background use and RoadTerrain otherwise, and drops the cached image so the next
 * Draw fetches in the new style. Alpha, ShowWater and background state become image attributes
 * when drawing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using LibCore;
using LibCore.Data;
using LibCore.Graphics;
using LibControls.Maps;
using LibMapPoint;
using LibPointCollections.CoordinateSystems;
using LibInterfaces;

namespace LibLayerPlugins
{
	[MapLayerDisplayableAttribute(true, "Road Layer", false)]
	public class RoadLayer : Layer
	{
		protected static MapStyleEnum m_BackgroundMapStyle = MapStyleEnum.Road;
		protected static MapStyleEnum m_NonBackgroundMapStyle = MapStyleEnum.RoadTerrain;
		protected Image m_MapPointImage;
		protected Rectangle m_MapPointImageExtent = Rectangle.Empty;
		protected CoordinateSystem m_MapPointImageCoordSys;
		/// <summary>
		/// A new layer starts in the non-background style.
		/// </summary>
		protected MapStyleEnum m_CurrentMapStyle = m_NonBackgroundMapStyle;
		private bool m_ShowWater = true;

		/// <summary>
		/// Setting the same value does nothing. Turning background on selects the Road style,
		/// turning it off selects RoadTerrain, and either change disposes the cached image.
		/// </summary>
		public override bool IsBackground
		{
			set 
			{
				if (m_IsBackground == value)
				{
					return;
				}

				if (m_IsBackground == true && value == false)
				{
					m_CurrentMapStyle = m_NonBackgroundMapStyle;
				}
				else if (m_IsBackground == false)
				{
					if (value == true)
					{
						m_CurrentMapStyle = m_BackgroundMapStyle;
					}
				}
				if (m_MapPointImage != null)
				{
					m_MapPointImage.Dispose();
					m_MapPointImage = null;
				}

				base.IsBackground = value;
			}
		}

		[DisplayName("Show Water")]
		[Browsable(true)]
		public bool ShowWater
		{ 
			get
			{
				return m_ShowWater;
			}
			set
			{
				m_ShowWater = value;
				Redraw();
			}
		}
		
		
		public RoadLayer()
			:base("Road Layer")
		{
		}

        /// <summary>
        /// Shares the same Image instance with the source layer, not a copy of it.
        /// </summary>
        public RoadLayer(RoadLayer a_SourceLayer)
            : base(a_SourceLayer)
        {
            m_MapPointImage = a_SourceLayer.m_MapPointImage;
            m_MapPointImageExtent = a_SourceLayer.m_MapPointImageExtent;
            m_MapPointImageCoordSys = a_SourceLayer.m_MapPointImageCoordSys;
            m_CurrentMapStyle = a_SourceLayer.m_CurrentMapStyle;
            m_ShowWater = a_SourceLayer.m_ShowWater;
        }
		public RoadLayer(string a_Name)
			:base(a_Name)
		{
		}

		public RoadLayer(string a_Name, byte a_Alpha, bool a_Visible)
			: base(a_Name, a_Alpha, a_Visible)
		{
		}

		protected static DataRepository internalGetAllLayerDataSources()
		{
			return null;
		}

		/// <summary>
		/// Both Initialize overloads return true without calling the base implementation.
		/// </summary>
		public override bool Initialize(DataSource a_DataSource)
		{
			return true;
		}

		public override bool Initialize()
		{
			return true;
		}

		private void DrawMapPointImage( Graphics a_Graphics)
		{
			if (m_MapPointImage == null)
			{
				return;
			}

			try
			{
				// Attributes are built from the layer alpha, the water flag and whether the layer
				// is in the foreground.
				ImageAttributes attributes = MapPointImage.GetImageAttributes(Alpha, m_ShowWater, !IsBackground);

				Rectangle rect = new Rectangle(0, 0, CoordinateSystem.NumXPoints, CoordinateSystem.NumYPoints);

				// The cached source rectangle is stretched over the full pixel grid of the
				// coordinate system.
				a_Graphics.DrawImage(m_MapPointImage, 
							 rect,
							 m_MapPointImageExtent.Left, m_MapPointImageExtent.Top, m_MapPointImageExtent.Width, m_MapPointImageExtent.Height, 
							 GraphicsUnit.Pixel, 
							 attributes);

				// The redraw flag is cleared only after a successful draw; exceptions are
				// swallowed and leave it set.
				m_Redraw = false;
			}
			catch
			{

			}
		}

		public override void Draw(Graphics a_Graphics)
		{
			if (Visible == false)
			{
				return;
			}

			// A cache hit needs an image, a stored coordinate system and equality with the current
			// one.
			if (m_MapPointImage != null && 
				m_MapPointImageCoordSys != null && 
				m_MapPointImageCoordSys.Equals(m_CoordinateSystem))
			{
				DrawMapPointImage(a_Graphics);
				return;
			}
			lock (this)
			{
				try
				{
					if (m_MapPointImage != null)
					{
						m_MapPointImage.Dispose();
						m_MapPointImage = null;
					}

					// A clone is stored, so later changes to the layer's coordinate system make
					// the cache check fail instead of silently matching.
					m_MapPointImageCoordSys = (CoordinateSystem) m_CoordinateSystem.Clone();
					// Reset before the call, which fills the rectangle through ref.
					m_MapPointImageExtent = Rectangle.Empty;

					// GetMapPointImage uses snapshot from the MapPoint map viewport, so the timestamp check included in this function prevents extra re-drawing
					m_MapPointImage = MapPointImage.GetMapPointImage(this.CoordinateSystem, m_CurrentMapStyle, ref m_MapPointImageExtent);

					DrawMapPointImage(a_Graphics);
				}
				catch
				{
				}
			}
		}

		public override object Clone()
		{
			return new RoadLayer(this);
		}
	}

}
