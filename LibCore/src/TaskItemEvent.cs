/*
 * Handler signature for TaskItem notifications with plain EventArgs.
 */
using System;

namespace LibCore
{
	public delegate void TaskItemEventHandler ( TaskItem a_TeskItemSender, System.EventArgs a_EventArgs );
}
