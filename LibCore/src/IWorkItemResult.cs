/*
 * Declares the caller-facing view of a queued work item. It has GetResult overloads that take an
 * optional timeout, as milliseconds or a TimeSpan, with an exitContext flag and an optional cancel
 * WaitHandle, and each form also comes with an out Exception variant. A Cancel request returns a
 * Boolean, and read-only properties expose the completion and cancel state, the priority, the
 * result, the exception and the state.
 */
using System;
using System.Threading;

namespace LibCore
{
    /// <summary>
    /// Better (asynchronous) abstraction of the IAsyncResult.
    /// </summary>
    public interface IWorkItemResult
    {
        #region Public Methods

        Object GetResult();

        Object GetResult(Int32 millisecondsTimeout, Boolean exitContext);

        Object GetResult(TimeSpan timeout, Boolean exitContext);

        Object GetResult(Int32 millisecondsTimeout, Boolean exitContext, WaitHandle cancelWaitHandle);

        Object GetResult(TimeSpan timeout, Boolean exitContext, WaitHandle cancelWaitHandle);

        /// <summary>
        /// From here on, the overloads mirror the five above with an added out Exception parameter.
        /// </summary>
        Object GetResult(out Exception e);

        Object GetResult(Int32 millisecondsTimeout, Boolean exitContext, out Exception e);

        Object GetResult(TimeSpan timeout, Boolean exitContext, out Exception e);

        Object GetResult(Int32 millisecondsTimeout, Boolean exitContext, WaitHandle cancelWaitHandle, out Exception e);

        Object GetResult(TimeSpan timeout, Boolean exitContext, WaitHandle cancelWaitHandle, out Exception e);

        Boolean Cancel();

        #endregion

        #region Public Properties

        Boolean IsCompleted { get; }

        Boolean IsCanceled { get; }

        WorkItemPriority WorkItemPriority { get; }

        Object Result { get; }

        /// <summary>
        /// Typed as Object rather than Exception.
        /// </summary>
        Object Exception { get; }

        Object State { get; }

        #endregion
    }

}
