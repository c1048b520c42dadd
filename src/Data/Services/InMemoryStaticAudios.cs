/*
 * Supplies static audio entries to the IStaticAudio interface from the dictionaries of
 * StaticAudioDictionary.Instance. The constructor seeds two system entries with English and
 * Spanish text, ReadTTSDefinition merges per-language text for application entries from a file
 * fetched over HTTP, and the explicit interface methods read the TTS dictionary those downloads
 * fill.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.Data.VXMLModels;
using log4net;
using VXMLApp.Date.Properties;

namespace VXMLApp.Data.Services
{
    public class InMemoryStaticAudios : IStaticAudio
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly StaticAudioDictionary AudioDictionary = StaticAudioDictionary.Instance;

        public InMemoryStaticAudios()
        { //demo of how to populate app code readable audio.
            

            // Keys match the audio ids; Add throws if the system dictionary already holds March or
            // 25.
            StaticAudio aSysAudio = new StaticAudio("March","");
            aSysAudio.Location = "sysDir/";
                aSysAudio.AddTTS(LanguageType.English_US, "March");
                aSysAudio.AddTTS(LanguageType.Spanish, "March(Spanish),");
                AudioDictionary.SysDictionary.Add( "March", aSysAudio);
            aSysAudio = new StaticAudio("25", "");
            aSysAudio.Location = "sysDir/";
                aSysAudio.AddTTS(LanguageType.English_US, "twenty fifth");
                aSysAudio.AddTTS(LanguageType.Spanish, "twenty fifth(Spanish),");
                AudioDictionary.SysDictionary.Add("25", aSysAudio);
        }
        public void ReadTTSDefinition(String fileName, LanguageType language)
        {
            string url = VXMLApp.Date.Properties.Settings.Default.ivr_resource_base_url + "TTS/" + fileName;
            using (WebClient webClient = new WebClient())
            {
                using (Stream stream = webClient.OpenRead(url))
                {
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        string myLine;
                        while ((myLine = sr.ReadLine()) != null)
                        {
                            // Each line is id:text with exactly one colon, e.g. "Welcome:Hello"
                            // gives id Welcome and text Hello; "a:b:c" gives three tokens and ":x"
                            // gives one, so both are skipped.
                            string[] tokens = myLine.Split(new[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries);
                            if (tokens.Length == 2)
                            {
                                StaticAudio ttsAudio;
                                // An existing entry is taken out, given this language's text and
                                // re-added, so loading one file per language collects all
                                // languages on one StaticAudio; new entries get the appDir/
                                // location.
                                if (AudioDictionary.TtsDictionary.ContainsKey(tokens[0]))
                                {
                                    AudioDictionary.TtsDictionary.TryGetValue(tokens[0], out ttsAudio);
                                    AudioDictionary.TtsDictionary.Remove(tokens[0]);
                                }
                                else
                                {
                                    ttsAudio = new StaticAudio(tokens[0], "");
                                    ttsAudio.Location = "appDir/";
                                }
                                
                                ttsAudio.AddTTS(language, tokens[1]);
                                AudioDictionary.TtsDictionary.Add(tokens[0], ttsAudio);
                            }
                        }
                    }
                }
            }
        }

        IEnumerable<StaticAudio> IStaticAudio.GetAll()
        {
            log.Debug("get all audio items.");
            // Only TTS entries are returned, not the system ones, and the collection is the
            // dictionary's live view.
            return AudioDictionary.TtsDictionary.Values;
        }

        StaticAudioDictionary IStaticAudio.GetAudioDictionary()
        {
            return AudioDictionary; 
        }

        StaticAudio IStaticAudio.GetOneAudio(String audioId)
        {
            // An unknown id throws KeyNotFoundException rather than returning null.
            return AudioDictionary.TtsDictionary[audioId];
        }
    }
}
