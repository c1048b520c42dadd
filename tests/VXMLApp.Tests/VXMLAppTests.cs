/*
 * Checks the application against the example's data copied to the test output. xUnit builds one
 * HostFixture and shares it across the whole class. The fixture points Settings at that data,
 * captures log4net events in memory, and loads the audio catalogue once. Settings.Default,
 * VXMLData.Instance and the catalogue are shared by every test. So a test that changes them must
 * put them back, or add only ids that no other test reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net.Appender;
using log4net.Config;
using VXMLApp.Data.Services;
using VXMLApp.Date.MidTiers.Main;
using VXMLApp.Date.Properties;
using VXMLCoreLibrary.Compoments;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.Data.States;
using VXMLCoreLibrary.Data.VXMLModels;
using Xunit;

namespace VXMLApp.Tests
{
    /// <summary>
    /// What the host sets up once per process: the settings pointed at the example's data in the
    /// test output, log4net, and the audio catalogue read from en.txt and es.txt.
    /// </summary>
    public class HostFixture
    {
        /// <summary>
        /// BaseDirectory may or may not end in a separator, so trimming either kind and adding "/"
        /// leaves exactly one, e.g. "C:\out\" becomes "C:\out/".
        /// </summary>
        public static readonly string OutputDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";
        /// <summary>
        /// Holds every logged event in memory, so a test can read the rendered message a component
        /// wrote.
        /// </summary>
        public readonly MemoryAppender Log = new MemoryAppender();
        public readonly IStaticAudio Audios;

        public HostFixture()
        {
            // Set here, in the fixture constructor, which runs before any test loads a component
            // definition or audio.
            Settings.Default["ivr_configs_base_dir"] = OutputDir + "App_Data/";
            Settings.Default["ivr_resource_base_url"] = OutputDir;
            BasicConfigurator.Configure(Log);
            InMemoryStaticAudios staticAudios = new InMemoryStaticAudios();
            staticAudios.ReadTTSDefinition("en.txt", LanguageType.English_US);
            staticAudios.ReadTTSDefinition("es.txt", LanguageType.Spanish);
            // Kept as the interface; the TTS parsing test casts it back to load one more file into
            // the same catalogue.
            Audios = staticAudios;
        }
    }

    public class VXMLAppTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;

        public VXMLAppTests(HostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void StatesOfAllIvrStatesFilesAreMerged()
        {
            IVRStatesDefinition states = IVRComponentDefinition.Instance.GetStatesConfig();
            foreach (string name in new[] { "DM1001", "DM1002", "WS1002", "PP1001" })
            {
                // A name missing from every states file gives null rather than an exception.
                Assert.Equal(name, states.GetComponent(name).Name);
            }
            Assert.Null(states.GetComponent("DM9999"));
        }

        [Fact]
        public void ComponentConfigsAreFoundByTheNameBeforeTheFirstDot()
        {
            IVRComponentDefinition definition = IVRComponentDefinition.Instance;
            Assert.NotNull(definition.GetDMConfig("DM1001"));
            Assert.NotNull(definition.GetDMConfig("DM1002"));
            Assert.NotNull(definition.GetPlayPrompt("PP1001"));
            Assert.Null(definition.GetDMConfig("DM9999"));

            // The old base dir is saved so the finally block can restore it for the other tests
            // sharing Settings.Default.
            string baseDir = (string)Settings.Default["ivr_configs_base_dir"];
            // The folder exists but is empty, so the new instance finds no config files rather
            // than a missing directory.
            Directory.CreateDirectory(HostFixture.OutputDir + "Empty/ComponentConfigs");
            Settings.Default["ivr_configs_base_dir"] = HostFixture.OutputDir + "Empty/";
            try
            {
                // With nonPublic true, Activator calls the hidden constructor and builds a fresh
                // instance that reads the Empty base dir, bypassing the shared Instance; with no
                // files, all three lookups return null.
                IVRComponentDefinition empty = (IVRComponentDefinition)Activator.CreateInstance(typeof(IVRComponentDefinition), true);
                Assert.Null(empty.GetStatesConfig());
                Assert.Null(empty.GetDMConfig("DM1001"));
                Assert.Null(empty.GetPlayPrompt("PP1001"));
            }
            finally
            {
                Settings.Default["ivr_configs_base_dir"] = baseDir;
            }
        }

        [Fact]
        public void EachTtsIdIsOneAudioHoldingBothLanguages()
        {
            StaticAudio audio = host.Audios.GetOneAudio("DM1002_ini");
            Assert.Equal("appDir/", audio.Location);
            Assert.Equal("Please enter your PIN.", audio.GetTTS(LanguageType.English_US));
            Assert.Equal("Por favor, marque su PIN.", audio.GetTTS(LanguageType.Spanish));
            foreach (string id in new[] { "DM1001_ini", "DM1002_ini", "PP1001_info" })
            {
                // The predicate compares references, so exactly one catalogue entry must be the
                // object returned for the id; reading es.txt added text to existing items instead
                // of creating second ones.
                Assert.Single(host.Audios.GetAll(), a => a == host.Audios.GetOneAudio(id));
            }
            // An unknown id throws KeyNotFoundException instead of returning null.
            Assert.Throws<KeyNotFoundException>(() => host.Audios.GetOneAudio("March"));
        }

        [Fact]
        public void AccountLookupLogsTheAccountNumberAndMasksThePin()
        {
            // These are the keys the lookup reads the account number and PIN from, the same ones
            // the host fills from its arguments.
            VXMLData.Instance.setComponentData("DM1001", "callerinput", "12345");
            VXMLData.Instance.setComponentData("DM1002", "callerinput", "6789");
            BusinessComponent component = new WS1002_GetAccountInfo();
            component.ExecuteBusinessLogic();

            // Reads the newest captured event, which is the line the component logged just above.
            string line = host.Log.GetEvents().Last().RenderedMessage;
            Assert.Contains("WS1002_GetAccountInfo(accountNumber=12345,accountPin=****)", line);
            Assert.DoesNotContain("6789", line);
        }

        [Fact]
        public void CombineDefinitionThrowsOnAStateNameItAlreadyHolds()
        {
            IVRStatesDefinition definition = new IVRStatesDefinition();
            definition.AddOneComponent(new AppComponent { Name = "DM1001" });
            // A name already held raises ArgumentException instead of replacing the existing
            // state.
            Assert.Throws<ArgumentException>(() => definition.CombineDefinition(
                new Dictionary<string, AppComponent> { { "DM1001", new AppComponent { Name = "DM1001" } } }));
            // Combining a definition with itself throws, since each of its names is already
            // present.
            Assert.Throws<ArgumentException>(() => definition.CombineDefinition(definition));
        }

        [Fact]
        public void ReadTTSDefinitionSkipsLinesThatAreNotIdColonText()
        {
            // Only "odd3:Goodbye." splits into exactly an id and a text; "odd1" has no colon and
            // "odd2:one:two" has two, so both are skipped.
            File.WriteAllLines(HostFixture.OutputDir + "TTS/odd.txt", new[] { "odd1", "odd2:one:two", "odd3:Goodbye." });
            ((InMemoryStaticAudios)host.Audios).ReadTTSDefinition("odd.txt", LanguageType.English_US);

            Assert.Equal("Goodbye.", host.Audios.GetOneAudio("odd3").GetTTS(LanguageType.English_US));
            Assert.Throws<KeyNotFoundException>(() => host.Audios.GetOneAudio("odd1"));
            Assert.Throws<KeyNotFoundException>(() => host.Audios.GetOneAudio("odd2"));
        }
    }
}
