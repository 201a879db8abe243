// Stand-in for the phone's connectivity plug-in (Plugin.Connectivity), which is not served here:
// only the members the app calls. IsConnected reads this machine's network interfaces and
// IsRemoteReachable makes a real TCP connection. The environment variable
// CONNECTIVITY_PROBE=host:port points the probe at this machine instead of the host the app names.
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Conectividad Current { get; } = new Conectividad();
    }

    public class Conectividad
    {
        public bool IsConnected
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }

        public async Task<bool> IsRemoteReachable(string host, int port, int msTimeout)
        {
            string probe = Environment.GetEnvironmentVariable("CONNECTIVITY_PROBE");
            if (!string.IsNullOrEmpty(probe))
            {
                int separador = probe.LastIndexOf(':');
                host = probe.Substring(0, separador);
                port = int.Parse(probe.Substring(separador + 1));
            }
            using (var cliente = new TcpClient())
            {
                try
                {
                    Task conexion = cliente.ConnectAsync(host, port);
                    if (await Task.WhenAny(conexion, Task.Delay(msTimeout)) != conexion)
                    {
                        return false;
                    }
                    await conexion;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
