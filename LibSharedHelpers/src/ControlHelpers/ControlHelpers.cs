/*
 * Refreshes each control in one collection whose runtime type equals a given type exactly.
 */
using System;

namespace LibSharedHelpers.ControlHelpers {
	public class ControlHelpers {
		public static void RefreshControlCollection( System.Windows.Forms.Control.ControlCollection a_ControlCollection, Type a_Type ) {
			foreach( System.Windows.Forms.Control l_Control in a_ControlCollection ) {
				// Subclasses and nested children are skipped.
				if( l_Control.GetType() == a_Type ) {
					l_Control.Refresh();
				}
			}
		}

	}


}
