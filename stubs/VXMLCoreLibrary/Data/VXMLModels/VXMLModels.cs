// Stand-in for the VXMLCoreLibrary framework library, which no registry serves; written from the
// calls that VXMLApp makes, with only the members that it calls.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VXMLCoreLibrary.Data.VXMLModels
{
    [XmlRoot("dmconfig")]
    public class DMConfig
    {
    }

    [XmlRoot("ppconfig")]
    public class AudioGroupConfig
    {
    }

    public enum LanguageType
    {
        English_US,
        Spanish
    }

    /// <summary>
    /// One audio item, holding its text to speak in each language.
    /// </summary>
    public class StaticAudio
    {
        private readonly Dictionary<LanguageType, String> tts = new Dictionary<LanguageType, String>();

        public StaticAudio(String id, String source)
        {
            Id = id;
        }

        public String Id { get; private set; }
        public String Location { get; set; }

        public void AddTTS(LanguageType language, String text)
        {
            tts[language] = text;
        }

        /// <summary>
        /// Null where the item has no text in that language.
        /// </summary>
        public String GetTTS(LanguageType language)
        {
            String text;
            tts.TryGetValue(language, out text);
            return text;
        }
    }

    /// <summary>
    /// What the host stored for each component during the call, e.g. the caller's input.
    /// </summary>
    public class VXMLData
    {
        public static readonly VXMLData Instance = new VXMLData();
        private readonly Dictionary<String, Object> data = new Dictionary<String, Object>();

        public Object getComponentData(String componentName, String key)
        {
            Object value;
            data.TryGetValue(componentName + "/" + key, out value);
            return value;
        }

        public void setComponentData(String componentName, String key, Object value)
        {
            data[componentName + "/" + key] = value;
        }
    }
}
