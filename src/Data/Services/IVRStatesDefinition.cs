/*
 * Collects IVR state components by name in one dictionary, filled through the CombineDefinition
 * overloads or AddOneComponent and read with GetComponent. For XML it exposes the same components
 * as a list of state elements under an ivrstates root, while the dictionary itself is ignored by
 * the serializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VXMLCoreLibrary.Data.States;

namespace VXMLApp.Data.Services
{
    [XmlRoot("ivrstates")]
    public class IVRStatesDefinition
    {
        [XmlIgnore]
        public Dictionary<String, AppComponent> states;

        // Workaround around the fact that you can't "override" XmlElement.
        [XmlElement(ElementName = "state")]
        public List<AppComponent> States_proxy
        {
            get
            {
                // With nothing loaded the list is null, so no state elements are written;
                // otherwise it is a fresh copy in the dictionary's enumeration order.
                if (states == null)
                {
                    return null;
                }

                List<AppComponent> stateList = new List<AppComponent> {};
                foreach (String key in states.Keys)
                {
                    stateList.Add(states[key]);
                }
                return stateList;
            }

            set
            {
                // Needed for xml deserialization ignore it!
            }
        }

        public IVRStatesDefinition()
        {

        }

        /// <summary>
        /// Both overloads create the dictionary lazily and use Add, so a name already present
        /// throws ArgumentException; the second overload also needs the argument's states to be
        /// non-null.
        /// </summary>
        public void CombineDefinition(Dictionary<string, AppComponent> newIVRStatesDefinition)
        {
            if (states == null)
            {
                states = new Dictionary<string, AppComponent>();
            }
            foreach( String key in newIVRStatesDefinition.Keys)
            {
                states.Add(key, newIVRStatesDefinition[key]);
            }
        }
        public void CombineDefinition(IVRStatesDefinition newIVRStatesDefinition)
        {
            if (states == null)
            {
                states = new Dictionary<string, AppComponent>();
            }

            foreach (String key in newIVRStatesDefinition.states.Keys)
            {
                states.Add(key, newIVRStatesDefinition.states[key]);
            }
        }

        public void AddOneComponent(AppComponent oneComponent)
        {
            if (states == null)
            {
                states = new Dictionary<string, AppComponent>();
            }
            states.Add(oneComponent.Name, oneComponent);
        }
        public AppComponent GetComponent(String name)
        {
            AppComponent component = null;
            // Returns null for an unknown name or when no states have been added yet.
            if (states != null) states.TryGetValue(name, out component);
            return component;
        }
    }
}
