/*
 * Defines an internal exception type whose four constructors pass the message, inner exception or
 * serialization data unchanged to the Exception base.
 */
using System;
using LibCore.Units;

namespace LibCore
{
    class ScanExeption : Exception
    {
 
        public ScanExeption() { }

        public ScanExeption(string message) : base(message) { }

        public ScanExeption(string message, System.Exception inner) : base(message, inner) { }

        public ScanExeption(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }


    }
}
