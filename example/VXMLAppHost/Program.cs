/*
 * Runs one call from the command line without the web host. After checking the arguments it sends
 * log4net output to the console and prints the merged state names and three component configs. It
 * then loads and prints the audio catalogue. Finally it stores the two arguments as caller input
 * in the shared VXMLData, where the account lookup reads them, and creates that component by name
 * to run it.
 */
using System;
using log4net.Config;
using VXMLApp.Data.Services;
using VXMLCoreLibrary.Compoments;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.Data.VXMLModels;

namespace VXMLAppHost
{
    /// <summary>
    /// Does the web host's part: loads the component configs and the audio catalogue at start,
    /// then, for one call, stores the caller input and runs the account lookup.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Exits with 1 before any logging or loading when the count is not exactly two.
            if (args.Length != 2)
            {
                Console.WriteLine("usage: VXMLAppHost.exe <account number> <PIN>");
                return 1;
            }
            BasicConfigurator.Configure();

            IVRComponentDefinition definition = IVRComponentDefinition.Instance;
            Console.WriteLine("States: " + string.Join(", ", definition.GetStatesConfig().states.Keys));
            Console.WriteLine("DM1001: " + definition.GetDMConfig("DM1001"));
            Console.WriteLine("DM1002: " + definition.GetDMConfig("DM1002"));
            Console.WriteLine("PP1001: " + definition.GetPlayPrompt("PP1001"));

            InMemoryStaticAudios staticAudios = new InMemoryStaticAudios();
            staticAudios.ReadTTSDefinition("en.txt", LanguageType.English_US);
            staticAudios.ReadTTSDefinition("es.txt", LanguageType.Spanish);
            foreach (StaticAudio audio in ((IStaticAudio)staticAudios).GetAll())
            {
                Console.WriteLine("{0} at {1}: {2} | {3}", audio.Id, audio.Location,
                    audio.GetTTS(LanguageType.English_US), audio.GetTTS(LanguageType.Spanish));
            }

            VXMLData.Instance.setComponentData("DM1001", "callerinput", args[0]);
            VXMLData.Instance.setComponentData("DM1002", "callerinput", args[1]);
            // Passing true makes GetType throw, instead of returning null, when the VXMLApp
            // assembly or the type cannot be found.
            Type componentType = Type.GetType("VXMLApp.Date.MidTiers.Main.WS1002_GetAccountInfo, VXMLApp", true);
            ((BusinessComponent)Activator.CreateInstance(componentType)).ExecuteBusinessLogic();
            return 0;
        }
    }
}
