using System;
using System.Xml;

namespace XMLSettings
{
    /// <summary>
    /// Thrown when a settings file cannot be parsed; carries the place of the fault.
    /// </summary>
    [Serializable]
    public class SettingsFormatException : Exception
    {
        int lineNumber;
        int linePosition;

        public SettingsFormatException(string message, int lineNumber, int linePosition, XmlException innerException)
            : base(message, innerException)
        {
            this.lineNumber = lineNumber;
            this.linePosition = linePosition;
        }

        public int LineNumber { get { return lineNumber; } }

        public int LinePosition { get { return linePosition; } }
    }
}
