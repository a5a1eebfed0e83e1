/*
 * Contract exposing one untyped Object property that can be read and replaced.
 */
using System;

namespace LibInterfaces
{
	public interface IGridObjectAdapter
	{
		object Object
		{
			get;
			set;
		}
	}
}
