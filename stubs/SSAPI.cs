// Stand-in for the server API through which the event viewer reaches the message service. That
// service runs on the server and commands the devices; it is not rebuilt here. This plain stand-in
// answers as a reachable service, and keeps its one preference for as long as the program runs.

namespace Intermec.Log.SmartSystem
{
    public class SSAPI
    {
        private static bool logDebug;
        public bool Connect()
        {
            return true;
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// Whether the message service records Debug messages (severity 4).
        /// </summary>
        public bool LogDebug
        {
            get { return logDebug; }
            set { logDebug = value; }
        }

        public string Version
        {
            get { return "1.0 (stand-in)"; }
        }
    }
}
