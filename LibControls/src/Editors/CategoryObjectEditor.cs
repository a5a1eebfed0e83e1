/*
 * Shows the object being edited in one property grid that fills the control. The overrides map the
 * base class's hooks onto that grid: the object goes in as the grid's selection, focus and redraw
 * requests go to the grid, and value edits made in the grid come back through
 * OnPropertyValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibCore;


namespace LibControls.Editors
{
	//##################################################################################################################
	public class CategoryObjectEditor : CategoryObjectEditorBase
	{
		#region Constructors -------------------------------------------------------------------------------------------
		public CategoryObjectEditor()
		{
			InitializeComponent();
		}

		#endregion

		#region Implementation ---------------------------------------------------------------------------------------
		protected override void SetEditObjectToUserInterface(object a_EditObject)
		{
			// Assigning the object makes the grid list its public properties; null leaves the grid
			// empty.
			m_PropertyGridControl.SelectedObject = a_EditObject;
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void FocusEditObjectControl()
		{
			m_PropertyGridControl.Focus();
		}
		//-------------------------------------------------------------------------------------------------------------
		public override void UpdateEditObjectControl()
		{
			// Refresh rereads and repaints the values, so changes made to the edit object outside
			// the grid become visible.
			m_PropertyGridControl.Refresh();
		}
		//-------------------------------------------------------------------------------------------------------------
		protected virtual void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Subscribed to the grid's PropertyValueChanged event in InitializeComponent, and
			// passes every edit on to the base class's handler.
			base.OnPropertyValueChanged(s, e);
		}

		#endregion

		#region Windows forms designer & dispose -----------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hides the grid's toolbar, sets its colours and fonts and docks it to fill the control;
		/// the event subscription links grid edits to OnPropertyValueChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_PropertyGridControl = new PropertyGridPlus();
			this.SuspendLayout();
			// 
			// m_PropertyGridControl
			// 
			this.m_PropertyGridControl.CategoryForeColor = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(116)), ((System.Byte)(100)));
			this.m_PropertyGridControl.DocCommentDescription.AutoEllipsis = true;
			this.m_PropertyGridControl.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_PropertyGridControl.DocCommentDescription.Location = new System.Drawing.Point(3, 20);
			this.m_PropertyGridControl.DocCommentDescription.Name = "";
			this.m_PropertyGridControl.DocCommentDescription.Size = new System.Drawing.Size(434, 35);
			this.m_PropertyGridControl.DocCommentDescription.TabIndex = 1;
			this.m_PropertyGridControl.DocCommentImage = null;
			this.m_PropertyGridControl.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_PropertyGridControl.DocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.m_PropertyGridControl.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
			this.m_PropertyGridControl.DocCommentTitle.Name = "";
			this.m_PropertyGridControl.DocCommentTitle.Size = new System.Drawing.Size(434, 17);
			this.m_PropertyGridControl.DocCommentTitle.TabIndex = 0;
			this.m_PropertyGridControl.DocCommentTitle.UseMnemonic = false;
			this.m_PropertyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PropertyGridControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_PropertyGridControl.HelpBackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.m_PropertyGridControl.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.m_PropertyGridControl.Location = new System.Drawing.Point(5, 5);
			this.m_PropertyGridControl.Name = "m_PropertyGridControl";
			this.m_PropertyGridControl.Size = new System.Drawing.Size(440, 402);
			this.m_PropertyGridControl.TabIndex = 20;
			this.m_PropertyGridControl.ToolbarVisible = false;
			this.m_PropertyGridControl.ToolStrip.AccessibleName = "ToolBar";
			this.m_PropertyGridControl.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.m_PropertyGridControl.ToolStrip.AllowMerge = false;
			this.m_PropertyGridControl.ToolStrip.AutoSize = false;
			this.m_PropertyGridControl.ToolStrip.CanOverflow = false;
			this.m_PropertyGridControl.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.m_PropertyGridControl.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_PropertyGridControl.ToolStrip.Location = new System.Drawing.Point(0, 1);
			this.m_PropertyGridControl.ToolStrip.Name = "";
			this.m_PropertyGridControl.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
			this.m_PropertyGridControl.ToolStrip.Size = new System.Drawing.Size(258, 25);
			this.m_PropertyGridControl.ToolStrip.TabIndex = 1;
			this.m_PropertyGridControl.ToolStrip.TabStop = true;
			this.m_PropertyGridControl.ToolStrip.Text = "PropertyGridToolBar";
			this.m_PropertyGridControl.ToolStrip.Visible = false;
			this.m_PropertyGridControl.ViewBackColor = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(252)), ((System.Byte)(251)));
			this.m_PropertyGridControl.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
			// 
			// CategoryObjectEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_PropertyGridControl);
			this.Name = "CategoryObjectEditor";
			this.Controls.SetChildIndex(this.m_PropertyGridControl, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private PropertyGridPlus m_PropertyGridControl;
		#endregion
	}
	//##################################################################################################################
}
