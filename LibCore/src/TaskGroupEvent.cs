/*
 * Handler signature for TaskGroup notifications with plain EventArgs.
 */
using System;

namespace LibCore
{
	public delegate void TaskGroupEventHandler ( TaskGroup a_TeskGroupSender, System.EventArgs a_EventArgs );
}
