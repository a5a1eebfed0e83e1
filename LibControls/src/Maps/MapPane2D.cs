/*
 * Hosts a 2D map view beside a layer list that a splitter can collapse, and registers each
 * instance with the shared object manager under a generated name. Construction builds the child
 * controls first, then Initialize gives the layer list the map's main layer so both work on the
 * same layer. The control's Name doubles as its unique name, and renaming through UniqueName
 * raises NameChanged with the old and new values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibInterfaces;
using LibSharedHelpers;
using LibControls.Misc;
using LibCore;
using LibCore.Data;


namespace LibControls.Maps
{
	//##################################################################################################################
	public class MapPane2D : UserControl, IUniquelyNamed
	{
		#region Constructors --------------------------------------------------------------------------------------------
		public MapPane2D()
		{
			// InitializeComponent must run first, because Initialize reads both child controls and
			// they are null until it has run.
			InitializeComponent();
			Initialize();
		}
		
		#endregion
		
		#region Properties ----------------------------------------------------------------------------------------------
        public MapLayerManagerControl MapLayerManagerControl
        {
            get { return m_MapLayerManagerControl; }
        }
        //-------------------------------------------------------------------------------------------------------------
        public MapControl2D MapControl2D
        {
            get { return m_MapControl2D; }
        }
        //-------------------------------------------------------------------------------------------------------------

		#endregion
		
		#region Implementation ------------------------------------------------------------------------------------------
		private void Initialize()
		{
			// The designer leaves MainLayer null, and this assignment replaces it with the map's
			// own main layer.
			m_MapLayerManagerControl.MainLayer = m_MapControl2D.MainLayer;
			// The generated name is requested per type and goes through the UniqueName setter,
			// which raises NameChanged, though no handler can be attached yet during construction.
			UniqueName = ObjectManager.Instance.GenerateUniqueName(this.GetType());
			ObjectManager.Instance.Add(this);
		}
		//-------------------------------------------------------------------------------------------------------------
		#region IUniquelyNamed Members
		public string UniqueName 
		{
			// The unique name lives in the control's Name, so setting Name directly changes it
			// without raising NameChanged.
			get {return Name;}
			set 
			{
				// The comparison is case-sensitive, so a rename that only changes case still
				// counts, while an identical name returns without raising the event.
				if (string.Compare(value, Name) == 0)
					return;
				string oldName = Name;
				Name = value;
				// The event carries the name saved before the assignment and the new one read back
				// from Name.
				OnNameChanged(new NameChangedEventArgs(oldName, Name));
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		public event NameChangedEventHandler NameChanged;
		//-------------------------------------------------------------------------------------------------------------
		protected virtual void OnNameChanged(NameChangedEventArgs a_EventArgs) 
		{
			// With no subscribers the event is null, so the check keeps the raise from throwing.
			if (NameChanged != null)
				NameChanged(this, a_EventArgs);
		}

		#endregion
		#endregion

		#region Windows Forms Designer & Dispose ------------------------------------------------------------------------
		/// <summary>
		/// Disposes the components container only on an explicit dispose, then lets the base class
		/// release the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//-------------------------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.m_CollapsibleSplitter = new LibControls.Misc.CollapsibleSplitter();
			this.m_MapLayerManagerControl = new LibControls.Maps.MapLayerManagerControl();
			this.m_MapControl2D = new LibControls.Maps.MapControl2D();
			this.SuspendLayout();
			// 
			// m_CollapsibleSplitter
			// 
			this.m_CollapsibleSplitter.AnimationDelay = 20;
			this.m_CollapsibleSplitter.AnimationStep = 20;
			this.m_CollapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.m_CollapsibleSplitter.ControlToHide = this.m_MapLayerManagerControl;
			this.m_CollapsibleSplitter.ExpandParentForm = false;
			this.m_CollapsibleSplitter.Location = new System.Drawing.Point(149, 0);
			this.m_CollapsibleSplitter.Name = "m_CollapsibleSplitter";
			this.m_CollapsibleSplitter.TabIndex = 1;
			this.m_CollapsibleSplitter.TabStop = false;
			this.m_CollapsibleSplitter.UseAnimations = false;
			this.m_CollapsibleSplitter.VisualStyle = LibControls.Misc.VisualStyles.XP;
			// 
			// m_MapLayerManagerControl
			// 
			this.m_MapLayerManagerControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_MapLayerManagerControl.Location = new System.Drawing.Point(0, 0);
			this.m_MapLayerManagerControl.MainLayer = null;
			this.m_MapLayerManagerControl.Name = "m_MapLayerManagerControl";
			this.m_MapLayerManagerControl.Size = new System.Drawing.Size(149, 273);
			this.m_MapLayerManagerControl.TabIndex = 0;
			// 
			// m_MapControl2D
			// 
			this.m_MapControl2D.AllowDrop = true;
			this.m_MapControl2D.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_MapControl2D.Location = new System.Drawing.Point(157, 0);
			this.m_MapControl2D.Name = "m_MapControl2D";
			this.m_MapControl2D.ProcessMessages = true;
			this.m_MapControl2D.Resizing = true;
			this.m_MapControl2D.Size = new System.Drawing.Size(270, 273);
			this.m_MapControl2D.TabIndex = 2;
			// 
			// MapPane2D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_MapControl2D);
			this.Controls.Add(this.m_CollapsibleSplitter);
			this.Controls.Add(this.m_MapLayerManagerControl);
			this.Name = "MapPane2D";
			this.Size = new System.Drawing.Size(427, 273);
			this.ResumeLayout(false);

		}


		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private MapLayerManagerControl m_MapLayerManagerControl;
		/// <summary>
		/// Collapses and restores the layer list, which InitializeComponent sets as its
		/// ControlToHide.
		/// </summary>
		private LibControls.Misc.CollapsibleSplitter m_CollapsibleSplitter;
		private MapControl2D m_MapControl2D;

		#endregion
	}
    //##################################################################################################################
}
