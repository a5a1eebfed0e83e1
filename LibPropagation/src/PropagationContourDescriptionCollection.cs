/*
 * Serializable collection of IContourDescriptor items; all behaviour comes from
 * PropagationObjectCollection.
 */
using System;

namespace LibPropagation {
	[System.Serializable]
	public class PropagationContourDescriptionCollection : PropagationObjectCollection<IContourDescriptor> {
	}
}
