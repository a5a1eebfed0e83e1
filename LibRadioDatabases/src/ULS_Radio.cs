/*
 * Defines a radio type derived from BaseRadio with no state of its own. The constructors only
 * forward to the base class, and here the copy constructor is public. Serialization puts a class
 * version number before the base data, and deserialization reads it back in the same order. Clone
 * relies on the copy constructor.
 */
using System;
using LibCore;
using LibCore.Data;

namespace LibRadioDatabases
{
	[Serializable]
	public class ULS_Radio : BaseRadio, ICloneable
	{
		public const int c_ClassVersion = 1;

		#region Constructors

		public ULS_Radio()
		{
		}

		/// <summary>
		/// Public, so callers can copy an instance without going through Clone.
		/// </summary>
		public ULS_Radio(ULS_Radio rhs)
			: base(rhs)
		{
		}

		public ULS_Radio(Band a_Band)
			: base(a_Band)
		{
		}

		public ULS_Radio(string a_DelimitedString)
			: base(a_DelimitedString)
		{
		}

		protected ULS_Radio(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region Public Routines

		public override void InitializeRadio()
		{
		}

		#endregion Public Routines

		#region Serialization Routines

		protected override void SerializeRadio(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The key is written first and read back first in DeserializeRadio.
			info.AddValue("c_ClassVersion", c_ClassVersion);
			base.SerializeRadio(info, context);
		}

		protected override void DeserializeRadio(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			SerializationData X = new SerializationData(info);
			// The result is not kept, so no version-specific handling takes place.
			X.GetInt32("c_ClassVersion");

			base.DeserializeRadio(info, context);
		}

		#endregion

		#region ICloneable Members

		public virtual object Clone()
		{
			// Uses the public copy constructor, so the copy holds only what the base class copies.
			return new ULS_Radio(this);
		}

		#endregion
	}
}
