using System;

namespace LibLabelEngine
{
    /// <summary>
    /// This is an interface used to inform the Label Engine when an object wants to register
    /// a label as part of its display.
    /// </summary>
    public interface ILabelRegistrant : IDisposable
    {
        // These are methods that must be implemented by subclasses.
        int GetHashCode();
        /// <summary>
        /// LabelEngine.LayoutLabels checks this on each paint and skips the registrant's labels
        /// while it is false; the labels stay registered.
        /// </summary>
        bool AreLabelsVisible { get; }

    }   // ILabelRegistrant

}   // LibLabelEngine
