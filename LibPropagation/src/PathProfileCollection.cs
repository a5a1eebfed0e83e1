/*
 * Typed collection of PathProfile objects, used by PathProfileStudy to hold its profiles.
 */
using System;
using LibCore;

namespace LibPropagation
{
	[Serializable]
	public class PathProfileCollection : PropagationObjectCollection<PathProfile>
	{
		public PathProfileCollection()
		{
		}
	}
}
