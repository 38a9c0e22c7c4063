// Stand-in for the phone agent's shell and file requests over a Wi-Fi connection (the agent app
// on the phone, not rebuilt here). Besides "info" and "apps" the PC may ask, one line each:
// "shell COMMAND", "pull PATH" and "push PATH BASE64"; the agent answers with one line of XML:
// <shell out=BASE64/>, <file data=BASE64/>, <ok/> or <error message=.../>.
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Zalsato.Android
{
    public partial class VirtualPhoneAgent
    {
        /// <summary>
        /// Answers a shell, pull or push request on the agent's phone.
        /// </summary>
        private XElement Answer(string request)
        {
            string[] parts = request.Split(new[] { ' ' }, 2);
            try
            {
                switch (parts[0])
                {
                    case "shell":
                        return new XElement("shell", new XAttribute("out", Convert.ToBase64String(Encoding.UTF8.GetBytes(this.Device.ExecuteShellCommand(parts[1])))));
                    case "pull":
                        return new XElement("file", new XAttribute("data", Convert.ToBase64String(this.Device.PullFile(parts[1]))));
                    case "push":
                        string[] push = parts[1].Split(' ');
                        this.Device.PushFile(Convert.FromBase64String(push[1]), push[0]);
                        return new XElement("ok");
                    default:
                        return new XElement("error", new XAttribute("message", "unknown request"));
                }
            }
            catch (IOException ex)
            {
                return new XElement("error", new XAttribute("message", ex.Message));
            }
        }
    }

    public partial class AgentAndroidDevice
    {
        /// <summary>
        /// Asks the agent to run a shell command.
        /// </summary>
        public string ExecuteShellCommand(string command)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String((string)this.Checked(this.Ask("shell " + command)).Attribute("out")));
        }

        /// <summary>
        /// Asks the agent for a file.
        /// </summary>
        public byte[] PullFile(string remotePath)
        {
            return Convert.FromBase64String((string)this.Checked(this.Ask("pull " + remotePath)).Attribute("data"));
        }

        /// <summary>
        /// Sends a file to the agent.
        /// </summary>
        public void PushFile(byte[] content, string remotePath)
        {
            this.Checked(this.Ask("push " + remotePath + " " + Convert.ToBase64String(content)));
        }

        private XElement Checked(XElement answer)
        {
            if (answer.Name == "error")
            {
                throw new IOException((string)answer.Attribute("message"));
            }
            return answer;
        }
    }
}
