/*
 * Derives a device fingerprint by hashing an identifier built from the system drive serial number
 * and MAC address.
 */
using DeviceId;
using DSA;

namespace HardwareHelper
{
    public interface IHardwareIdentity
    {
        string GetDeviceHash();
    }
    public class HardwareIdentity : IHardwareIdentity
    {
        public string GetDeviceHash()
        {
            return HashHelper.GetHashString(new DeviceIdBuilder().AddSystemDriveSerialNumber().AddMacAddress().ToString());
        }
    }
}
