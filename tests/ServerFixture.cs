using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zentanix.Tests
{
    /// <summary>
    /// The server stand-in on a free loopback port, which ZENTANIX_SERVER points QuataRa at.
    /// </summary>
    public static class TestServer
    {
        public static readonly int Port = FreePort();
        public static ZentanixServer.Server Server = Start();

        static TestServer()
        {
            Environment.SetEnvironmentVariable("ZENTANIX_SERVER", Server.BaseAddress);
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static ZentanixServer.Server Start()
        {
            var server = new ZentanixServer.Server(Port);
            server.Start();
            return server;
        }

        /// <summary>
        /// Runs the action while no server answers, then starts it again.
        /// </summary>
        public static void Down(Action action)
        {
            Server.Stop();
            try { action(); }
            finally { Server = Start(); }
        }
    }
}
