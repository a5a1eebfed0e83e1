namespace LibInterfaces
{
	/// <summary>
	/// Interface for uniquely named objects.
	/// </summary>
	public interface IUniquelyNamed
	{
		string UniqueName
		{
			get;
			set;
		}
		
		/// <summary>
		/// NameChanged carries both the old name and the new one.
		/// </summary>
		event NameChangedEventHandler NameChanged;
	}
}
