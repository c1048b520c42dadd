/*
 * Loads every XML configuration file under the ComponentConfigs folder of the configured base
 * directory once, on first access to the single shared instance, and keeps the parsed objects in
 * one dictionary for the getters below. The root element name picks the parser: ivrstates files
 * are merged into one IVRStatesDefinition under the key "ivrstates", while dmconfig and ppconfig
 * files are stored as DMConfig or AudioGroupConfig under their file name up to the first dot.
 * Callers then fetch states with GetStatesConfig and per-component settings with GetDMConfig or
 * GetPlayPrompt.
 */
using VXMLCoreLibrary.Data.VXMLModels;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VXMLCoreLibrary.Data.States;
using VXMLCoreLibrary.Data.Utils;
using System.IO;

namespace VXMLApp.Data.Services
{
    public class IVRComponentDefinition
    {

        private static IVRComponentDefinition instance = null;
        private static readonly Object syncLock = new Object();

        public static IVRComponentDefinition Instance
        {
            get
            {
                // Every read takes the lock, so the constructor, which does all the file loading,
                // runs at most once even if threads race on first access.
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new IVRComponentDefinition();
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Holds IVRStatesDefinition, DMConfig or AudioGroupConfig values; the getters cast, so
        /// asking for a key that holds a different type raises InvalidCastException.
        /// </summary>
        public Dictionary<string, Object> ComponentConfigDict {get; set;/*key: component(eg. DM1001) name, value: configuration */}

        private IVRComponentDefinition()
        {
            String path = VXMLApp.Date.Properties.Settings.Default.ivr_configs_base_dir + "ComponentConfigs\\";

            DirectoryInfo componentDirInfo = new DirectoryInfo(path);
            ComponentConfigDict = new Dictionary<string, Object>();
            // Subfolders are searched too; a load or parse failure in any file escapes the
            // constructor, so Instance throws and the instance stays null for the next attempt.
            foreach (FileInfo fi in componentDirInfo.GetFiles("*.xml",SearchOption.AllDirectories))
            {
                XElement componentConfigXML = XElement.Load(fi.FullName);
                Object appComponentConfig=null;
                // A root element other than these three leaves appComponentConfig null, so the
                // file is skipped.
                switch (componentConfigXML.Name.ToString())
                {
                    case "ivrstates":
                        Dictionary<string, AppComponent> states = (Dictionary<string, AppComponent>)(object)VXMLCoreLibrary.Data.Utils.Serializer.DeserializeIVRStatesDefinition<IVRStatesDefinition>(componentConfigXML);
                        IVRStatesDefinition ivrstates = new IVRStatesDefinition();
                        ivrstates.CombineDefinition(states);
                        appComponentConfig = ivrstates;
    
                        break;
                    case "dmconfig":
                        appComponentConfig = VXMLCoreLibrary.Data.Utils.Serializer.Deserialize<DMConfig>(componentConfigXML.ToString());
                        break;
                    case "ppconfig":
                        appComponentConfig = VXMLCoreLibrary.Data.Utils.Serializer.Deserialize<AudioGroupConfig>(componentConfigXML.ToString());
                        
                        break;
                }
                  
                if (appComponentConfig != null) { 

                    
                    if (componentConfigXML.Name.ToString() == "ivrstates")
                    {
                        //Combine states definition, states data spread in IVRStates_*.xml
                        String key = "ivrstates";
                        // States from several files end up in one object; a state name found in
                        // two files makes the inner Add throw.
                        if (ComponentConfigDict.ContainsKey(key))
                        {
                            ((IVRStatesDefinition)ComponentConfigDict[key]).CombineDefinition((IVRStatesDefinition)appComponentConfig);
                        }
                        else
                        {
                            ComponentConfigDict.Add(key, appComponentConfig);
                        }
                    }
                    else
                    {
                        // For example DM1001.xml and DM1001.en.xml both give DM1001; two files
                        // yielding the same key, even in different subfolders, make Add throw.
                        String key = fi.Name.Substring(0, fi.Name.IndexOf("."));
                        ComponentConfigDict.Add(key, appComponentConfig);
                    
                    }
                }
                
            }
            Console.WriteLine("IVRComponentDefinition Singleton Class Intance");
            
        }
        public IVRStatesDefinition GetStatesConfig()
        {
            String key = "ivrstates";
            if (ComponentConfigDict.ContainsKey(key))
            {
                return (IVRStatesDefinition)ComponentConfigDict[key];
            }
            return null;
        }
        public AudioGroupConfig GetPlayPrompt(string flowID)
        {
            if (ComponentConfigDict.ContainsKey(flowID))
            {
                return (AudioGroupConfig)ComponentConfigDict[flowID];
            }
            return null;
        }
        public DMConfig GetDMConfig(string flowID)
        {

            if (ComponentConfigDict.ContainsKey(flowID))
            {
                return (DMConfig)ComponentConfigDict[flowID];
            }
            return null;
        }


    }
}
