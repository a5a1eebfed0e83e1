using System;

namespace LibPointCollections.CoordinateSystems
{
	/// <summary>
	/// What changed in a coordinate system.
	/// </summary>
	public enum CoordinateSystemChangedEnum
	{
		None,
		AreaExtent,
		Step,
		XStep,
		YStep,
		AreaExtentAndStep
	}

	/// <summary>
	/// Carries what changed in a coordinate system, with the value before and after: a step (double)
	/// for XStep/YStep/Step, otherwise the coordinate system itself (a clone for the old value).
	/// </summary>
	public class CoordinateSystemChangedEventArgs : EventArgs
	{
		private CoordinateSystemChangedEnum m_ValueChanged;
		private object m_OldValue;
		private object m_NewValue;

		public CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum a_ValueChanged, object a_OldValue, object a_NewValue)
		{
			m_ValueChanged = a_ValueChanged;
			m_OldValue = a_OldValue;
			m_NewValue = a_NewValue;
		}

		public CoordinateSystemChangedEnum ValueChanged { get { return m_ValueChanged; } }
		public object OldValue { get { return m_OldValue; } }
		public object NewValue { get { return m_NewValue; } }
	}
}
