/*
 * Draws vector geometry fetched by layer name for the area and resolution of the current
 * coordinate system, and can register nearby labels with the label engine. GetVectorData is the
 * one fetch point: it runs when the coordinate system, extent, label priority or drawing style
 * changes, and lazily from Draw when no geometry is held. The drawing style is also fetched by
 * name on first draw when none is set. Labels are registered against the instance, so Dispose
 * removes them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using LibGeotools.Geometries;

using LibCore;
using LibCore.Data;
using LibCore.EventArguments;
using LibCore.Graphics;

using LibPointCollections.CoordinateSystems;

using LibLabelEngine;

using LibGraphics.Drawing;

using LibControls;
using LibControls.Maps;

using LibVectorEngine;

namespace LibLayerPlugins
{
	[MapLayerDisplayableAttribute( true, "Vector Layer" ) ]
	public class VectorLayer : Layer, ILabelRegistrant, IDisposable
	{
		[System.ComponentModel.Description("Set Vector Label Priority.")]
		[System.ComponentModel.DisplayName("Label Priority")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Vector Properties")]
		public LabelPriority LabelPriority
		{
			get { return m_LabelPriority; }
			set
			{
				// Refetches because the priority is passed to the engine when labels are fetched.
				m_LabelPriority = value;
				this.GetVectorData();
			}
		}

		[System.ComponentModel.DisplayName( "Drawing Style" )]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Vector Drawing Style.")]
		[System.ComponentModel.Category("Vector Properties")]
		public DrawingStyle VectorDataDrawingStyle
		{
			get { return m_VectorDataDrawingStyle; }
			set
			{
				// Setting a style also refetches geometry, not just redraws.
				m_VectorDataDrawingStyle = value;
				this.GetVectorData();
			}
		}
		protected GeometryCollection m_VectorData;
		protected GeometryCollection VectorData
		{
			get { return m_VectorData; }
			set { m_VectorData = value; }
		}
		protected DrawingStyle m_VectorDataDrawingStyle;

		/// <summary>
		/// Drawn from a new Guid per instance, so GetHashCode stays fixed for the layer's lifetime
		/// and a clone gets a different value.
		/// </summary>
		protected int m_Hashcode = System.Guid.NewGuid().GetHashCode();
		
		protected LabelPriority m_LabelPriority = LabelPriority.Low;

		protected override void OnAreaExtentAndStepChanged( BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep )
		{
			// Geometry is refetched for the new area before the base handler runs.
			this.GetVectorData();
			base.OnAreaExtentAndStepChanged( a_OldAreaExtent, a_OldXStep, a_OldYStep );
		}

		protected override void OnAreaExtentChanged( BoundingBox a_OldAreaExtent )
		{
			this.GetVectorData();
			base.OnAreaExtentChanged( a_OldAreaExtent );
		}

		public override CoordinateSystem CoordinateSystem
		{
			[System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// The base setter runs first so GetVectorData reads the new coordinate system.
				base.CoordinateSystem = value;
				this.GetVectorData();
			}
		}

		[System.Diagnostics.DebuggerStepThroughAttribute()]
		private void DrawingStyle_Changed( object sender, EventArgs e )
		{
			Redraw();
		}

		public VectorLayer() : this( "Vector Layer" )
		{
		}

		public VectorLayer( VectorLayer a_SourceLayer ) : base( a_SourceLayer )
		{
			m_VectorData = a_SourceLayer.m_VectorData;
			m_VectorDataDrawingStyle = a_SourceLayer.m_VectorDataDrawingStyle;
		}

		public VectorLayer( string a_Name ) : base( a_Name )
		{
		}

		protected virtual void GetVectorData()
		{
			// With no coordinate system there is no area to query, so the geometry is cleared and
			// Draw will draw nothing.
			if( m_CoordinateSystem == null )
			{
				m_VectorData = null;
			}
			else
			{
				if( Layer.m_DisplayLabels )
				{
					PerfTimer pt = new  PerfTimer();
					pt.Start();
					// One call returns both the geometry and the labels near it, with the
					// coordinate system cast to an envelope and its resolution to kilometres.
					VectorEngine.Instance.GetVectorDataAndLabels( this.Name, (Envelope)m_CoordinateSystem, (LibCore.Units.Kilometer)m_CoordinateSystem.Resolution, m_LabelPriority, out m_VectorData, out ArrayList nearLabels );
					Log.Debug( "Getting " + ( m_VectorData != null ? m_VectorData.GetNumGeometries().ToString() : "0" ) + " vector geometries took " + pt.Stop() + " ms." );
					pt.Start();
					// Old labels are removed before the new set is added, so each fetch replaces
					// this layer's labels rather than adding to them.
					LabelEngine.Instance.UnregisterLabels( this );
					LabelEngine.Instance.RegisterLabels( this, nearLabels );
					Log.Debug( "Registering " + nearLabels.Count + " labels took " + pt.Stop() + " ms." );
				}
				else
				{
					m_VectorData = VectorEngine.Instance.GetVectorData( this.Name, (Envelope)m_CoordinateSystem, (LibCore.Units.Kilometer)m_CoordinateSystem.Resolution );
				}
			}
		}

		protected static new DataRepository internalGetAllLayerDataSources()
		{
			return VectorDataManager.Instance.GetVectorDataRepository();
		}

		public override bool Initialize()
		{
			return base.Initialize();
		}

		public override bool Initialize(params object[] a_InitParams)
		{
			if (!base.Initialize(a_InitParams))
			{
				return false;
			}

			foreach (object param in a_InitParams)
			{
				if (param is string)
				{
					// Writes the field directly instead of the Name property; the last string or
					// DataSource parameter wins.
					this.m_Name = ((string)param);
				}
				else if (param is DataSource)
				{
					this.m_Name = ((DataSource)param).Name;
				}
			}

			return true;
		}


        public override void Draw(Graphics a_Graphics)
		{
			// Lazy fetch; if it still yields nothing, the layer draws nothing.
			if (m_VectorData == null)
			{
				GetVectorData();
			}

			if (m_VectorData == null)
			{
				return;
			}

			if (m_VectorDataDrawingStyle == null)
			{
				// Fetched by name only when no style has been set.
				this.m_VectorDataDrawingStyle = VectorEngine.Instance.GetVectorDrawingStyle(this.Name);
			}

			PerfTimer pt = new PerfTimer();
			pt.Start();
            GeotoolsDrawingHelper.DrawGeometryCollection(m_VectorData, a_Graphics, m_VectorDataDrawingStyle, m_CoordinateSystem);
			Log.Debug( this.Name + " Layer Draw() took " + pt.Stop() + " ms." );
		}

		#region ILabelRegistrant Members

		[System.ComponentModel.Browsable(false)]
		public bool AreLabelsVisible
		{
			get
			{
				// Labels are shown exactly when the layer is visible.
				return Visible;
			}
		}

		#endregion

		public override int GetHashCode()
		{
			return m_Hashcode;
		}


		#region IDisposable Members

		public override void Dispose()
		{
			// Labels go before the base layer is disposed, so the label engine holds no entries
			// for this layer afterwards.
			LabelEngine.Instance.UnregisterLabels(this);
			base.Dispose();
		}

		#endregion


		private void DrawingStyleButton_ToolClick( object a_Sender, EventArgs a_EventArgs )
		{
		}


		#region ICloneable Members

		public override object Clone()
		{
			return new VectorLayer( this );
		} 

		#endregion
	}
}
