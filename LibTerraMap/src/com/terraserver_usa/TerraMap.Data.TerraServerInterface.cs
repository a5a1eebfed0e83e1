using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace LibTerraMap.com.terraserver_usa {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1318")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://terraserver-usa.com/terraserver/")]
    public enum Theme {
        
        Photo,
        
        Topo,
        
        Relief,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1318")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://terraserver-usa.com/terraserver/")]
    public enum ProjectionType {
        
        Geographic,
        
        UtmNad27,
        
        UtmNad83,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1318")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://terraserver-usa.com/terraserver/")]
    public enum PlaceType {
        
        UnknownPlaceType,
        
        AirRailStation,
        
        BayGulf,
        
        CapePeninsula,
        
        CityTown,
        
        HillMountain,
        
        Island,
        
        Lake,
        
        OtherLandFeature,
        
        OtherWaterFeature,
        
        ParkBeach,
        
        PointOfInterest,
        
        River,
    }
}

#pragma warning disable 1591

namespace LibTerraMap.com.terraserver_usa {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetTileCompletedEventHandler(object sender, GetTileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetThemeCompletedEventHandler(object sender, GetThemeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetTileMetaFromLonLatPtCompletedEventHandler(object sender, GetTileMetaFromLonLatPtCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetTileMetaFromTileIdCompletedEventHandler(object sender, GetTileMetaFromTileIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void ConvertPlaceToLonLatPtCompletedEventHandler(object sender, ConvertPlaceToLonLatPtCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void ConvertLonLatPtToNearestPlaceCompletedEventHandler(object sender, ConvertLonLatPtToNearestPlaceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void ConvertUtmPtToLonLatPtCompletedEventHandler(object sender, ConvertUtmPtToLonLatPtCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void ConvertLonLatPtToUtmPtCompletedEventHandler(object sender, ConvertLonLatPtToUtmPtCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetPlaceFactsCompletedEventHandler(object sender, GetPlaceFactsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetPlaceListCompletedEventHandler(object sender, GetPlaceListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetPlaceListInRectCompletedEventHandler(object sender, GetPlaceListInRectCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void CountPlacesInRectCompletedEventHandler(object sender, CountPlacesInRectCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetAreaFromTileIdCompletedEventHandler(object sender, GetAreaFromTileIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetAreaFromPtCompletedEventHandler(object sender, GetAreaFromPtCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetAreaFromRectCompletedEventHandler(object sender, GetAreaFromRectCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1318")]
    public delegate void GetLatLonMetricsCompletedEventHandler(object sender, GetLatLonMetricsCompletedEventArgs e);
}
#pragma warning restore 1591
