/*
 * Holds one device's serial number and description fields, each starting as an empty string rather
 * than null.
 */
namespace BrasaTia
{
    public class DeviceSerialAndDescription
    {
        public string SerialNumber = "";
        public string Adres = "";
        public string Description = "";
        public string People = "";
        public string Tel = "";
        public string Document = "";
    }
}
