/*
 * Enumerations for the kind of value a query field takes and for which radios a query selects:
 * fixed, mobile or any.
 */
using System;

namespace LibRCGatewayShared
{
    public enum QueryFieldTypeEnum
    {
        None            = 0,
        String          = 1,
        Value           = 2,
        Date            = 3,
        Frequency       = 4,
        Power           = 5,
        LatLonRadius    = 6,
        LocationArea    = 7,
        Boolean         = 8,
        Cluster         = 9,
    }

    public enum RadioTypeEnum
    {
        Any     = 0,
        Fixed   = 1,
        Mobile  = 2,
    }
}
