// Stand-in for the agent app on the phone that a Wi-Fi connection talks to, and for its
// protocol: the agent of a virtual phone reads the PC's port from the QR code's text and connects
// to that port on 127.0.0.1 only, whatever address the text carries. The PC then asks with one
// line ("info" or "apps") and the agent answers with one line of XML: the phone's device.xml or
// apps.xml element.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace Zalsato.Android
{
    /// <summary>
    /// The agent app on a virtual phone.
    /// </summary>
    public partial class VirtualPhoneAgent : IDisposable
    {
        private TcpClient _client;

        /// <summary>
        /// The agent on the phone of this folder.
        /// </summary>
        public VirtualPhoneAgent(string phoneFolder)
        {
            this.Device = new VirtualAndroidDevice(phoneFolder);
        }

        /// <summary>
        /// The phone the agent runs on.
        /// </summary>
        public VirtualAndroidDevice Device { get; private set; }

        /// <summary>
        /// Scans the QR code's text: connects to its pcport on 127.0.0.1 and serves the PC until
        /// either side closes.
        /// </summary>
        public void Connect(string qrText)
        {
            Match port = Regex.Match(qrText, @"[?&]pcport=(\d+)");
            if (!port.Success)
            {
                throw new ArgumentException("The QR code carries no pcport: " + qrText);
            }
            _client = new TcpClient();
            _client.Connect(IPAddress.Loopback, int.Parse(port.Groups[1].Value));
            Thread thread = new Thread(this.Serve) { IsBackground = true, Name = "VirtualPhoneAgent" };
            thread.Start(_client.GetStream());
        }

        private void Serve(object state)
        {
            try
            {
                StreamReader reader = new StreamReader((Stream)state, Encoding.UTF8);
                StreamWriter writer = new StreamWriter((Stream)state, new UTF8Encoding(false)) { AutoFlush = true };
                string request;
                while ((request = reader.ReadLine()) != null)
                {
                    XElement answer = request == "info" ? this.Device.ReadFile("device.xml", "device")
                        : request == "apps" ? this.Device.ReadFile("apps.xml", "apps")
                        : this.Answer(request);
                    writer.WriteLine(answer.ToString(SaveOptions.DisableFormatting));
                }
            }
            catch (IOException)
            {
                // The connection closed.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
            {
                _client.Close();
            }
        }
    }

    /// <summary>
    /// The PC's side of the agent protocol: a phone reached through its agent's connection.
    /// </summary>
    public partial class AgentAndroidDevice : IAndroidDevice
    {
        private readonly StreamReader _reader;
        private readonly StreamWriter _writer;
        private string _serialNumber;

        /// <summary>
        /// Talks to the agent over this connection (answers wait 10 s at most).
        /// </summary>
        public AgentAndroidDevice(Socket socket)
        {
            this.Socket = socket;
            socket.ReceiveTimeout = 10000;
            NetworkStream stream = new NetworkStream(socket);
            _reader = new StreamReader(stream, Encoding.UTF8);
            _writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        }

        /// <summary>
        /// The connection to the agent.
        /// </summary>
        public Socket Socket { get; private set; }

        /// <summary>
        /// The phone's IMEI stands for its serial number over Wi-Fi.
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber ?? (_serialNumber = this.GetDeviceInfo().IMEI); }
        }

        /// <summary>
        /// Asks the agent for the installed apps.
        /// </summary>
        public List<AndroidPackageInfo> GetPackages()
        {
            return AndroidPackageInfo.FromXml(this.Ask("apps"));
        }

        /// <summary>
        /// Asks the agent for the phone's description.
        /// </summary>
        public AndroidDeviceInfo GetDeviceInfo()
        {
            return AndroidDeviceInfo.FromXml(this.Ask("info"));
        }

        private XElement Ask(string request)
        {
            lock (this)
            {
                _writer.WriteLine(request);
                string answer = _reader.ReadLine();
                if (answer == null)
                {
                    throw new IOException("The phone's agent closed the connection.");
                }
                return XElement.Parse(answer);
            }
        }
    }
}
