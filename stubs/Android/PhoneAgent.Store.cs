// Stand-in for the requests of the phone agent's protocol (a Wi-Fi connection) besides "info" and
// "apps", one line each: "install <base64 of the APK>" answers the installed <app> element,
// "push <base64> <remote path>" answers <ok/>, "shell <command>" answers <shell out=BASE64/> and
// "pull <remote path>" answers <file data=BASE64/>; a failure or anything else answers
// <error>message</error>.
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Zalsato.Android
{
    public partial class VirtualPhoneAgent
    {
        private XElement Answer(string request)
        {
            string[] parts = request.Split(new[] { ' ' }, 2);
            string file = Path.GetTempFileName();
            try
            {
                switch (parts.Length == 2 ? parts[0] : string.Empty)
                {
                    case "install":
                        File.WriteAllBytes(file, Convert.FromBase64String(parts[1]));
                        return ApkFile.ToXml(this.Device.InstallPackage(file));
                    case "push":
                        string[] push = parts[1].Split(new[] { ' ' }, 2);
                        File.WriteAllBytes(file, Convert.FromBase64String(push[0]));
                        this.Device.PushFile(file, push[1]);
                        return new XElement("ok");
                    case "shell":
                        return new XElement("shell", new XAttribute("out", Convert.ToBase64String(Encoding.UTF8.GetBytes(this.Device.ExecuteShellCommand(parts[1])))));
                    case "pull":
                        this.Device.PullFile(parts[1], file);
                        return new XElement("file", new XAttribute("data", Convert.ToBase64String(File.ReadAllBytes(file))));
                    default:
                        return new XElement("error", "unknown request");
                }
            }
            catch (Exception ex)
            {
                return new XElement("error", ex.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    public partial class AgentAndroidDevice
    {
        /// <summary>
        /// Sends the APK to the agent, which installs it.
        /// </summary>
        public AndroidPackageInfo InstallPackage(string apkPath)
        {
            XElement app = this.Answered(this.Ask("install " + Convert.ToBase64String(File.ReadAllBytes(apkPath))));
            return AndroidPackageInfo.FromXml(new XElement("apps", app))[0];
        }

        /// <summary>
        /// Sends the file to the agent, which copies it onto the phone.
        /// </summary>
        public void PushFile(string localPath, string remotePath)
        {
            this.Answered(this.Ask("push " + Convert.ToBase64String(File.ReadAllBytes(localPath)) + " " + remotePath));
        }

        private XElement Answered(XElement answer)
        {
            if (answer.Name == "error")
            {
                throw new IOException("The phone's agent refused: " + answer.Value);
            }
            return answer;
        }
    }
}
