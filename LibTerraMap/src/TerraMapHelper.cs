using System.Runtime.Serialization.Formatters.Binary ;
using System.Web.Services ;
using System.Drawing.Imaging ;

using LibCore.Exceptions ;
using LibCore.Helpers ;
using LibCore.Geo ;

using LibPointCollections ;
using LibPointCollections.CoordinateSystems ;

using LibTerraMap.com.terraserver_usa ;


namespace LibTerraMap
{
}
