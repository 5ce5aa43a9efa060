// Stand-in for HardwareMotherboardID, a read of the machine's motherboard serial, which is not
// rebuilt here. It gives the board serial as Linux's sysfs DMI id shows it or, where that can't be
// read, the machine id.
using System.IO;

namespace HardwareMotherboardID.nsMotherBoardID
{
    public static class MotherBoardID
    {
        public static string GetMotherBoardID()
        {
            try
            {
                string serial = File.ReadAllText("/sys/class/dmi/id/board_serial").Trim();
                if (serial.Length > 0)
                    return serial;
            }
            catch (IOException) { }
            catch (System.UnauthorizedAccessException) { }
            return File.ReadAllText("/etc/machine-id");
        }
    }
}
