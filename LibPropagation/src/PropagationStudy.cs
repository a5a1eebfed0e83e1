/*
 * Serializable propagation study whose constructors pass a macro study or serialized data to the
 * base class, and which creates path profiles on request.
 */
using System;
using System.Runtime.Serialization;

using LibCore;
using LibRasterEngine;
using LibRadioDatabases;
using LibPointCollections;
using LibPopulationEngine;
using LibRadioEngineering;

namespace LibPropagation
{
    [Serializable]
    public class PropagationStudy : PropagationStudyBase, ISerializable
    {
        public PropagationStudy()
        {
        }
        public PropagationStudy(MacroPropagationStudy a_MacroPropagationStudy) : base (a_MacroPropagationStudy)
        {
        }


        public PropagationStudy(PropagationStudy a_External)
        {
            throw Log.Exception("Copy Constructor not implemented!");
        }

        /// <summary>
        /// Deserialization constructor for ISerializable; the base class restores all stored state.
        /// </summary>
        public PropagationStudy(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
        /// <summary>
        /// Each call returns a separate, default-constructed PathProfile, so callers never share
        /// one.
        /// </summary>
        public PathProfile CreatePathProfile()
        {
            PathProfile P = new PathProfile();
            return P;
        }






    }
}
