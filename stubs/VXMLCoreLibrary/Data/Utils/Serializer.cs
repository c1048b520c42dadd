// Stand-in for the VXMLCoreLibrary framework library, which no registry serves; written from the
// calls that VXMLApp makes, with only the members that it calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using VXMLCoreLibrary.Data.States;

namespace VXMLCoreLibrary.Data.Utils
{
    public static class Serializer
    {
        public static T Deserialize<T>(String xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Returns the states of an ivrstates element, one AppComponent for each state child, as a
        /// Dictionary&lt;string, AppComponent&gt; keyed by Name.
        /// </summary>
        public static Object DeserializeIVRStatesDefinition<T>(XElement ivrStates)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(AppComponent), new XmlRootAttribute("state"));
            Dictionary<string, AppComponent> states = new Dictionary<string, AppComponent>();
            foreach (XElement state in ivrStates.Elements("state"))
            {
                using (var reader = state.CreateReader())
                {
                    AppComponent component = (AppComponent)serializer.Deserialize(reader);
                    states.Add(component.Name, component);
                }
            }
            return states;
        }
    }
}
