/*
 * Static network helpers with no shared state: resolving a host to an address, checking
 * connectivity through wininet, probing TCP ports with blocking or time-limited connects, and
 * finding the machine's IPv4 address. They also pull the host and port out of a connection string
 * and compare IPv4 addresses. GetLocalIP is the only method that builds on another, falling back
 * from Ethernet to wireless through GetLocalIPv4.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

namespace eCommLib
{
    public static class NETDNS
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// A literal IP string is returned as parsed, with no lookup. For a name, a single DNS
        /// result is used whatever its family, and among several the first IPv4 address wins. If
        /// none is IPv4, or the lookup throws, the method returns false with a null address. The
        /// finally block assigns the out parameter on every path.
        /// </summary>
        public static bool GetResolvedConnecionIPAddress(string serverNameOrURL, out IPAddress resolvedIPAddress)
        {
            bool ipFound = false;
            IPHostEntry dnsLookup = null;
            IPAddress tempResolvedIPAddress =null;

            try
            {
                if (IPAddress.TryParse(serverNameOrURL, out tempResolvedIPAddress) == false)
                {
                    //connection string is not IP
                    dnsLookup = Dns.GetHostEntry(serverNameOrURL);
                    if (dnsLookup != null && dnsLookup.AddressList != null && dnsLookup.AddressList.Length > 0)
                    {
                        if (dnsLookup.AddressList.Length == 1)
                        {
                            tempResolvedIPAddress = dnsLookup.AddressList[0];
                            ipFound = true;
                        }
                        else
                        {
                            foreach (IPAddress ip in dnsLookup.AddressList)
                            {
                                if (ip.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    tempResolvedIPAddress = ip;
                                    ipFound = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //string is IP address
                    ipFound = true;
                }



            }
            catch (Exception)
            {
                ipFound = false;
                tempResolvedIPAddress = null;
            }
            finally
            {
                resolvedIPAddress = tempResolvedIPAddress;
            }

            return ipFound;
        }


        /// <summary>
        /// wininet.dll is a Windows library, and any exception from the call, such as the library
        /// being unavailable, gives false.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                return InternetGetConnectedState(out int _, 0);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Connect blocks until it succeeds or fails, and the send and receive timeouts do not
        /// limit how long it waits. Only SocketException is caught, so other exceptions, such as
        /// those from a null host or an out-of-range port, reach the caller.
        /// </summary>
        public static bool IsServerOpen(string HostName, int Port)
        {
            using TcpClient tempConnection = new TcpClient();
            bool serverPass = false;

            try
            {
                //sets the timeout on the socket to 5 seconds each
                tempConnection.SendTimeout = 5000;
                tempConnection.ReceiveTimeout = 5000;

                tempConnection.Connect(HostName, Port);
                serverPass = true;

                tempConnection.Close();

            }
            catch (SocketException)
            {
                serverPass = false;
            }

            return serverPass;
        }

      
        /// <summary>
        /// Waits at most two seconds for the connection. Connected is checked afterwards instead of
        /// the wait result, so a connect that fails early also returns false. EndConnect is reached
        /// only once connected.
        /// </summary>
        public static bool PingHost(string _HostURI, int _PortNumber)
        {
            try
            {
                using TcpClient tempConnection = new TcpClient();
                IAsyncResult tempResult = tempConnection.BeginConnect(_HostURI, _PortNumber, null, null);

                tempResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2));
                if (!tempConnection.Connected)
                    return false;
                tempConnection.EndConnect(tempResult);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Takes interfaces in the order the system lists them, skipping any that are of the wrong
        /// type, not up, or have no gateway. It returns the first IPv4 unicast address of the first
        /// interface that qualifies, or "" if none does.
        /// </summary>
        public static string GetLocalIPv4(NetworkInterfaceType _type)
        {
            string output = "";
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (item.NetworkInterfaceType == _type && item.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties adapterProperties = item.GetIPProperties();
                    if (adapterProperties.GatewayAddresses.FirstOrDefault() != null)
                    {
                        foreach (UnicastIPAddressInformation ip in adapterProperties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                output = ip.Address.ToString();
                                break;
                            }
                        }
                    }
                }

                // Stops scanning other interfaces once an address is found.
                if (output != "")
                {
                    break;
                }

            }
            return output;
        }



        /// <summary>
        /// Prefers Ethernet over Wi-Fi, and returns "" when neither yields an address.
        /// </summary>
        public static string GetLocalIP()
        {
            string output = "";

            output = GetLocalIPv4(NetworkInterfaceType.Ethernet);
            if (output == "")
            {
                output = GetLocalIPv4(NetworkInterfaceType.Wireless80211);
            }

            return output;
        }

        /// <summary>
        /// Substring(12) skips a 12-character key such as "Data Source=", so "Data
        /// Source=host,1433;..." gives "host". A first segment shorter than 12 characters throws.
        /// </summary>
        public static string GetIPFromConnectionString(string ConnectionString)
        {
            return ConnectionString.Split(';')[0].Substring(12).Split(',')[0];
        }

        public static string GetPortFromConnectionString(string ConnectionString)
        {
            // Takes the text after the comma in the first segment, so "Data Source=host,1433;..."
            // gives "1433". A segment without a comma throws.
            return ConnectionString.Split(';')[0].Substring(12).Split(',')[1];
        }

        public static bool IsInRange(string startIpAddr, string endIpAddr, string address)
        {
            long ipStart = BitConverter.ToUInt32(IPAddress.Parse(startIpAddr).GetAddressBytes().Reverse().ToArray(), 0);
            long ipEnd = BitConverter.ToUInt32(IPAddress.Parse(endIpAddr).GetAddressBytes().Reverse().ToArray(), 0);
            long ip = BitConverter.ToUInt32(IPAddress.Parse(address).GetAddressBytes().Reverse().ToArray(), 0);

            return ip >= ipStart && ip <= ipEnd;
        }

        public static bool CompareIP(string IP1, string IP2)
        {
            bool output = true;
            int[] ip1 = IP1.Split('.').Select(p => Convert.ToInt32(p)).ToArray();
            int[] ip2 = IP2.Split('.').Select(p => Convert.ToInt32(p)).ToArray();

            if (ip1[0] != ip2[0])
                return false;
            if (ip1[1] != ip2[1])
                return false;
            if (ip1[2] != ip2[2])
                return false;

            return output;

        }

        /// <summary>
        /// Exceptions from Ping.Send, such as for a host that cannot be resolved, are not caught
        /// here. A timeout or unreachable host instead returns false, with the status in the
        /// response text.
        /// </summary>
        public static bool PingWithResponse(int timeout, string iP, out string response)
        {
            bool output = false;

            using (var ping = new Ping())
            {
                var tempResponse = ping.Send(iP, timeout);
                response = string.Format("Ping to {0} [{1}]", iP, tempResponse.Address);
              
                if (tempResponse.Status == IPStatus.Success)
                {                   
                    response += string.Format(" Successful Response delay = {0} ms", tempResponse.RoundtripTime);
                    output = true;
                }
                else
                {
                    response += string.Format(" Failed Status: {0}", tempResponse.Status);
                }

            }

            return output;
        }

        /// <summary>
        /// Throws FormatException when the text is not a valid address.
        /// </summary>
        public static IPAddress StringToIP(string IP)
        {
            return IPAddress.Parse(IP);
        }


    }

}
