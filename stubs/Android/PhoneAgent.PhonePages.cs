// Stand-in for the phone agent's shell and pull requests over a Wi-Fi connection (the agent app
// on the phone, not rebuilt here), the PC's side; the agent answers them in PhoneAgent.Store.cs.
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Zalsato.Android
{
    public partial class AgentAndroidDevice
    {
        /// <summary>
        /// Asks the agent to run a shell command.
        /// </summary>
        public string ExecuteShellCommand(string command)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String((string)this.Answered(this.Ask("shell " + command)).Attribute("out")));
        }

        /// <summary>
        /// Asks the agent for a file and writes it to localPath.
        /// </summary>
        public void PullFile(string remotePath, string localPath)
        {
            XElement file = this.Answered(this.Ask("pull " + remotePath));
            File.WriteAllBytes(localPath, Convert.FromBase64String((string)file.Attribute("data")));
        }
    }
}
