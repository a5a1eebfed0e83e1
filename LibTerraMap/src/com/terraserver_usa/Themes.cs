namespace LibTerraMap.com.terraserver_usa {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://terraserver-usa.com/terraserver/")]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1318")]
    public enum Themes {
        
        /// <remarks/>
        Photo = 1,
        
        /// <remarks/>
        Topo = 2,
        
        /// <remarks/>
        Relief = 4,
    }
}
