// Stand-in for the VXMLCoreLibrary framework library, which no registry serves; written from the
// calls that VXMLApp makes, with only the members that it calls.
using System;
using System.Xml.Serialization;

namespace VXMLCoreLibrary.Data.States
{
    public class AppComponent
    {
        [XmlAttribute("name")]
        public String Name { get; set; }
    }
}
