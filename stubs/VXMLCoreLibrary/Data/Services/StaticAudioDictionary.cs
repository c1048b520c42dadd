// Stand-in for the VXMLCoreLibrary framework library, which no registry serves; written from the
// calls that VXMLApp makes, with only the members that it calls.
using System;
using System.Collections.Generic;
using VXMLCoreLibrary.Data.VXMLModels;

namespace VXMLCoreLibrary.Data.Services
{
    public interface IStaticAudio
    {
        IEnumerable<StaticAudio> GetAll();
        StaticAudioDictionary GetAudioDictionary();
        StaticAudio GetOneAudio(String audioId);
    }

    /// <summary>
    /// The audio catalogue shared by the whole application, keyed by audio id.
    /// </summary>
    public class StaticAudioDictionary
    {
        public static readonly StaticAudioDictionary Instance = new StaticAudioDictionary();

        public Dictionary<String, StaticAudio> SysDictionary { get; } = new Dictionary<String, StaticAudio>();
        public Dictionary<String, StaticAudio> TtsDictionary { get; } = new Dictionary<String, StaticAudio>();
    }
}
