using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LibSharedHelpers {
	/// <summary>
	/// Summary description for ControlHelpersControl.
	/// </summary>
	public class ControlHelpersControl : System.Windows.Forms.UserControl {
       
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_NoDisplayControl;

		public ControlHelpersControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Walks up the parent chain, comparing each grandparent's name, then searching the
		/// current ancestor's children and their descendants, and at the top all of its controls.
		/// Never returns null: with no match it returns the outermost ancestor, or this control
		/// when it has no parent.
		/// </summary>
		public Control FindControlEx( string a_Name ) {
			Control l_RootControl = this;
			Control l_Parent = this.Parent;

			Control l_FoundChild;
			while( l_Parent != null ) {
				l_RootControl = l_Parent;
				l_Parent = l_RootControl.Parent;
				if( l_Parent != null ) {
					if( l_Parent.Name == a_Name ) {
						return l_Parent;
					} else {
						foreach( Control l_Child in l_RootControl.Controls ) {
							if( l_Child.Name == a_Name ) {
								return l_Child;
							}
							Control l_FoundControl = null;
							if( ( l_FoundControl = FindControl( l_Child.Controls, a_Name ) ) != null ) {
								l_FoundChild = l_FoundControl;
								return l_FoundChild;
							}
						}
					}
				} else {
					Control l_TopControl = FindControl( l_RootControl.Controls, a_Name );
					if( l_TopControl != null ) {
						return l_TopControl;
					}
					// Top reached with no match. The outermost ancestor is returned in place of a
					// result, so callers must check its name.
					return l_RootControl;
				}
			}
			return l_RootControl;
		}
        
		/// <summary>
		/// Same walk as the name overload, but matches by exact type, and each child is searched
		/// only one level deep.
		/// </summary>
		public Control FindControlEx( Type a_Type ) {
			Control l_RootControl = this;
			Control l_Parent = this.Parent;

			Control l_FoundChild;
			while( l_Parent != null ) {
				l_RootControl = l_Parent;
				l_Parent = l_RootControl.Parent;
				if( l_Parent != null ) {
					if( l_Parent.GetType() == a_Type ) {
						return l_Parent;
					} else {
						foreach( Control l_Child in l_RootControl.Controls ) {
							if( l_Child.GetType() == a_Type ) {
								return l_Child;
							}
							Control l_FoundControl = null;
							if( ( l_FoundControl = FindControl( l_Child.Controls, a_Type ) ) != null ) {
								l_FoundChild = l_FoundControl;
								return l_FoundChild;
							}
						}
					}
				} else {
					Control l_TopControl = FindControl( l_RootControl.Controls, a_Type );
					if( l_TopControl != null ) {
						return l_TopControl;
					}
					return l_RootControl;
				}
			}
			return l_RootControl;
		}


		/// <summary>
		/// Find Control
		/// </summary>
		/// <param name="a_Controls">Collection to look in.</param>
		/// <param name="a_Type">Control Type</param>
		/// <returns>Found Control</returns>
		public Control FindControl( Control.ControlCollection a_Controls, Type a_Type ) {
			foreach( Control l_Control in a_Controls ) {
				// First exact type match in collection order. Derived types and nested controls
				// are not matched.
				if( l_Control.GetType() == a_Type ) {
					return l_Control;
				}
			}
			return null;
		} // end of function

		/// <summary>
		/// Find Control
		/// </summary>
		/// <param name="a_Controls">Collection to look in.</param>
		/// <param name="a_Name">Control Name</param>
		/// <returns>Found Control</returns>
		public Control FindControl( Control.ControlCollection a_Controls, string a_Name ) {
			// Find searches all descendants and compares names ignoring case. The check below
			// keeps only an exact-case match.
			Control[] l_Controls = a_Controls.Find( a_Name, true );

			foreach( Control l_Control in l_Controls ) {
				if( l_Control.Name == a_Name ) {
					return l_Control;
				}
			}
			return null;
		} // end of function


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.m_NoDisplayControl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_NoDisplayControl
			// 
			this.m_NoDisplayControl.AutoSize = true;
			this.m_NoDisplayControl.Location = new System.Drawing.Point( 12, 9 );
			this.m_NoDisplayControl.Name = "m_NoDisplayControl";
			this.m_NoDisplayControl.Size = new System.Drawing.Size( 291, 13 );
			this.m_NoDisplayControl.TabIndex = 0;
			this.m_NoDisplayControl.Text = "ControlHelpersControl - Non-Rendering - Set Visibility to false";
			this.m_NoDisplayControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ControlHelpersControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.m_NoDisplayControl );
			this.Enabled = false;
			this.Name = "ControlHelpersControl";
			this.Size = new System.Drawing.Size( 317, 31 );
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
