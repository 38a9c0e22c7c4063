// Stand-in for the install and copy requests of the phone agent's protocol (a Wi-Fi connection):
// "install <base64 of the APK>" answers the installed <app> element, "push <base64> <remote path>"
// answers <ok/>; anything else answers <error/>.
using System;
using System.IO;
using System.Xml.Linq;

namespace Zalsato.Android
{
    public partial class VirtualPhoneAgent
    {
        private XElement Answer(string request)
        {
            string[] parts = request.Split(new[] { ' ' }, 3);
            string file = Path.GetTempFileName();
            try
            {
                if (parts[0] == "install" && parts.Length == 2)
                {
                    File.WriteAllBytes(file, Convert.FromBase64String(parts[1]));
                    return ApkFile.ToXml(this.Device.InstallPackage(file));
                }
                if (parts[0] == "push" && parts.Length == 3)
                {
                    File.WriteAllBytes(file, Convert.FromBase64String(parts[1]));
                    this.Device.PushFile(file, parts[2]);
                    return new XElement("ok");
                }
                return new XElement("error");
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
