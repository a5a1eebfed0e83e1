using System.Drawing;


namespace LibInterfaces
{
	/// <summary>
	/// Objects that can be drawn.
	/// </summary>
	public interface IDrawable
	{
		/// <summary>
		/// Alpha is a byte, so it can only run from 0 to 255.
		/// </summary>
		string Name
		{
			get;
			set;
		}

		bool Visible
		{
			get;
			set;
		}

		byte Alpha
		{
			get;
			set;
		}

		void Draw(Graphics a_Graphics);
	}
}
