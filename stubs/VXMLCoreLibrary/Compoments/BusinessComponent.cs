// Stand-in for the VXMLCoreLibrary framework library, which no registry serves; written from the
// calls that VXMLApp makes, with only the members that it calls.
using System;
using log4net;

namespace VXMLCoreLibrary.Compoments
{
    public abstract class BusinessComponent
    {
        protected readonly IVRLogger ivrLogger;

        protected BusinessComponent()
        {
            ivrLogger = new IVRLogger(GetType());
        }

        public abstract void ExecuteBusinessLogic();
    }

    /// <summary>
    /// Writes a component's formatted lines through log4net, under the logger of its own type.
    /// </summary>
    public class IVRLogger
    {
        private readonly ILog log;

        public IVRLogger(Type componentType)
        {
            log = LogManager.GetLogger(componentType);
        }

        public void Debug(String format, params Object[] args)
        {
            log.DebugFormat(format, args);
        }
    }
}
