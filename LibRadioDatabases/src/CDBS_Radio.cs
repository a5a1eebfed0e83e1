/*
 * Defines a radio type derived from BaseRadio that adds no state of its own; every constructor
 * passes its argument straight to the base class. Serialization writes a class version number and
 * then the base data, and deserialization reads them back in that order. Cloning goes through the
 * protected copy constructor.
 */
using System;
using LibCore;
using LibCore.Data;

namespace LibRadioDatabases
{
	[Serializable]
	public class CDBS_Radio : BaseRadio, ICloneable
	{
		public const int c_ClassVersion = 1;

		#region Constructors

		public CDBS_Radio()
		{
		}

		public CDBS_Radio(Band a_Band)
			: base(a_Band)
		{
		}

		public CDBS_Radio(string a_DelimitedString)
			: base(a_DelimitedString)
		{
		}

		protected CDBS_Radio(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		protected CDBS_Radio(CDBS_Radio rhs)
			: base(rhs)
		{
		}

		#endregion Constructors

		#region Public Routines

		public override void InitializeRadio()
		{
		}

		#endregion

		#region Serialization Routines

		protected override void SerializeRadio(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// DeserializeRadio reads this same key, so renaming it here means renaming it there
			// too.
			info.AddValue("c_ClassVersion", c_ClassVersion);
			base.SerializeRadio(info, context);
		}

		protected override void DeserializeRadio(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			SerializationData X = new SerializationData(info);
			// The version is read but not stored, so every saved version decodes the same way.
			X.GetInt32("c_ClassVersion");

			base.DeserializeRadio(info, context);
		}

		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			// The copy constructor hands this instance to the base copy constructor, which is the
			// only copying done here.
			return new CDBS_Radio(this);
		}

		#endregion
	}
}
