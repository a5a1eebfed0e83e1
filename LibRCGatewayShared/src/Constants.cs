/*
 * Holds one shared, reassignable delimiter character, '^'.
 */
namespace LibRCGatewayShared
{
    public static class Constants
    {
        public static char c_Delimiter = '^';
    }
}
