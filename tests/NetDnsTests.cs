/*
 * Exercises the NETDNS helpers for name resolution, connectivity, local addresses,
 * connection-string parsing and IPv4 range checks. Each network test takes its expectation from
 * the machine's own interfaces or opens a loopback listener on a port the system picks, so results
 * hold on any host. The string checks need no network at all.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using eCommLib;
using Xunit;

// NETDNS's jobs. The only network targets are 127.0.0.1 and localhost.
public class NetDnsTests
{
    [Fact]
    public void GetResolvedConnecionIPAddress_LiteralNameAndUnknown()
    {
        // A literal address is accepted as it stands.
        Assert.True(NETDNS.GetResolvedConnecionIPAddress("10.1.2.3", out IPAddress ip));
        Assert.Equal(IPAddress.Parse("10.1.2.3"), ip);

        // localhost resolves to the IPv4 loopback address.
        Assert.True(NETDNS.GetResolvedConnecionIPAddress("localhost", out ip));
        Assert.Equal(IPAddress.Loopback, ip);

        // The .invalid domain never resolves; on failure the method returns false and sets the
        // address to null.
        Assert.False(NETDNS.GetResolvedConnecionIPAddress("no-such-host.invalid", out ip));
        Assert.Null(ip);
    }

    [Fact]
    public void CheckInternetConnection_AgreesWithTheInterfaces()
    {
        // The expectation is any interface that is up and not loopback.
        bool expected = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
            n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up);
        Assert.Equal(expected, NETDNS.CheckInternetConnection());
    }

    [Fact]
    public void IsServerOpenAndPingHost_OpenAndClosedPort()
    {
        // Port 0 lets the system pick a free port, which is then read back from the listener.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int open = ((IPEndPoint)listener.LocalEndpoint).Port;
        try
        {
            // Both a literal address and a host name reach the open port, and PingHost agrees.
            Assert.True(NETDNS.IsServerOpen("127.0.0.1", open));
            Assert.True(NETDNS.IsServerOpen("localhost", open));
            Assert.True(NETDNS.PingHost("127.0.0.1", open));
        }
        finally { listener.Stop(); }

        // The port just released has nothing listening on it any more.
        Assert.False(NETDNS.IsServerOpen("127.0.0.1", open));
        Assert.False(NETDNS.PingHost("127.0.0.1", open));
        // A null host throws ArgumentNullException rather than returning false.
        Assert.Throws<ArgumentNullException>(() => NETDNS.IsServerOpen(null, open));
    }

    // First IPv4 address of an up interface of this type that has a default gateway.
    static string ExpectedLocalIPv4(NetworkInterfaceType type) =>
        NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType == type && n.OperationalStatus == OperationalStatus.Up
                        && n.GetIPProperties().GatewayAddresses.Any())
            .SelectMany(n => n.GetIPProperties().UnicastAddresses)
            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
            .Select(a => a.Address.ToString())
            .FirstOrDefault() ?? "";

    [Fact]
    public void GetLocalIPv4AndGetLocalIP_MatchTheInterfaces()
    {
        string ethernet = ExpectedLocalIPv4(NetworkInterfaceType.Ethernet);
        Assert.Equal(ethernet, NETDNS.GetLocalIPv4(NetworkInterfaceType.Ethernet));
        Assert.Equal("", NETDNS.GetLocalIPv4(NetworkInterfaceType.Loopback)); // no gateway
        // GetLocalIP prefers the Ethernet address and falls back to wireless when there is none.
        Assert.Equal(ethernet != "" ? ethernet : ExpectedLocalIPv4(NetworkInterfaceType.Wireless80211), NETDNS.GetLocalIP());
    }

    [Fact]
    public void ConnectionString_IPAndPort()
    {
        const string cs = "Data Source=192.168.1.10,1433;Initial Catalog=Branch;User ID=sa;Password=sa";
        // The server part before the comma is the IP, and the part after it is the port.
        Assert.Equal("192.168.1.10", NETDNS.GetIPFromConnectionString(cs));
        Assert.Equal("1433", NETDNS.GetPortFromConnectionString(cs));
        Assert.Equal("srv", NETDNS.GetIPFromConnectionString("Data Source=srv;Initial Catalog=X"));
        // Without a comma there is no port part, and the port lookup throws
        // IndexOutOfRangeException.
        Assert.Throws<IndexOutOfRangeException>(() => NETDNS.GetPortFromConnectionString("Data Source=srv;Initial Catalog=X"));
    }

    [Fact]
    public void IsInRange_InclusiveAndOrderedAcrossOctets()
    {
        // Both ends of the range count as inside.
        Assert.True(NETDNS.IsInRange("192.168.1.10", "192.168.1.20", "192.168.1.10"));
        Assert.True(NETDNS.IsInRange("192.168.1.10", "192.168.1.20", "192.168.1.20"));
        Assert.False(NETDNS.IsInRange("192.168.1.10", "192.168.1.20", "192.168.1.21"));
        Assert.False(NETDNS.IsInRange("192.168.1.10", "192.168.1.20", "192.168.1.9"));
        Assert.True(NETDNS.IsInRange("10.0.0.250", "10.0.1.5", "10.0.1.0"));
        Assert.False(NETDNS.IsInRange("10.0.0.250", "10.0.1.5", "10.0.0.6"));
        Assert.True(NETDNS.IsInRange("200.0.0.0", "255.255.255.255", "250.1.1.1"));
    }

    [Fact]
    public void CompareIP_SameFirstThreeOctets()
    {
        // Only the first three octets count.
        Assert.True(NETDNS.CompareIP("192.168.1.10", "192.168.1.200"));
        // Octets compare as numbers, so 001 equals 1.
        Assert.True(NETDNS.CompareIP("192.168.001.5", "192.168.1.5"));
        Assert.False(NETDNS.CompareIP("192.168.1.10", "192.168.2.10"));
        Assert.False(NETDNS.CompareIP("192.168.1.10", "192.169.1.10"));
        Assert.False(NETDNS.CompareIP("10.168.1.10", "192.168.1.10"));
    }

    [Fact]
    public void PingWithResponse_Loopback()
    {
        // The response text becomes the failure message if the ping fails.
        Assert.True(NETDNS.PingWithResponse(3000, "127.0.0.1", out string response), response);
        Assert.StartsWith("Ping to 127.0.0.1 [127.0.0.1] Successful Response delay = ", response);
    }

    [Fact]
    public void StringToIP_ParsesOrThrows()
    {
        // Both IPv4 and IPv6 text parse; other text throws FormatException.
        Assert.Equal(new IPAddress(new byte[] { 10, 0, 0, 1 }), NETDNS.StringToIP("10.0.0.1"));
        Assert.Equal(IPAddress.IPv6Loopback, NETDNS.StringToIP("::1"));
        Assert.Throws<FormatException>(() => NETDNS.StringToIP("not-an-ip"));
    }
}
