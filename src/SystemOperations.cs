/*
 * Returns the hardware address of the first active non-loopback network interface, with Ethernet
 * ordered ahead of other types.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace ArchiveBook
{
    class SystemOperations
    {
        public static string GetMACAddress()
        {
            PhysicalAddress Address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .OrderByDescending(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet) //Priority on ethernet over WiFi
                .Select(n => n.GetPhysicalAddress())
                .FirstOrDefault();
            // If no interface qualifies, Address is null and this call throws.
            return Address.ToString();
        }
    }
}
