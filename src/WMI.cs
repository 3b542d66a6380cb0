/*
 * Reads machine identifiers through WMI queries and returns them as strings. The first method
 * takes the first processor's manufacturer and ID, then the first disk drive's model,
 * manufacturer, serial number and media type. The second method reads the operating system's
 * serial number. The methods share no state and can be called in any order.
 */
using System;
using System.Management;

#region Get WMI Informantion Layer
namespace GaltaVia
{
    public class WMI
    {
        public bool OnExtractCPUIDAndHDSerialNo(out string csCPUID, out string csHDSerialNo)
        {
            // Both out strings start empty, so a failed query leaves "" rather than an unassigned
            // value.
            csCPUID = "";
            csHDSerialNo = "";

            bool bRtn = false;

            try
            {
                //cpu id

                ManagementClass mc = new ManagementClass("win32_Processor");
                ManagementObjectCollection col = mc.GetInstances();
                foreach (ManagementObject mo in col)
                {
                    // Only the first processor is read because of the break, giving a string
                    // shaped like "-Manufacturer-ProcessorId".
                    csCPUID += "-";
                    csCPUID += Convert.ToString(mo["Manufacturer"]);
                    csCPUID += "-";
                    csCPUID += Convert.ToString(mo["ProcessorId"]);
                    // The flag is set after the CPU alone, so a later disk failure still returns
                    // true with an empty disk string.
                    bRtn = true;
                    break;
                }

                //hd serial no

                csHDSerialNo = "";
                {
                    ManagementClass diskClass = new ManagementClass("Win32_DiskDrive");

                    ManagementObjectCollection diskCol = diskClass.GetInstances();

                    foreach (ManagementObject disk in diskCol)
                    {
                        // Only the first drive is read, with four dash-prefixed fields. A null
                        // property becomes an empty segment through Convert.ToString.
                        csHDSerialNo += "-";
                        csHDSerialNo += Convert.ToString(disk["Model"]);
                        csHDSerialNo += "-";
                        csHDSerialNo += Convert.ToString(disk["Manufacturer"]);
                        csHDSerialNo += "-";
                        csHDSerialNo += Convert.ToString(disk["SerialNumber"]);
                        csHDSerialNo += "-";
                        csHDSerialNo += Convert.ToString(disk["MediaType"]);

                        bRtn = true;
                        break;
                    }
                }
            }

            catch (Exception)
            {
            }
            // Any exception skips the rest of both queries, and the text appended before it stays
            // in the out strings.
            return (bRtn);
        }

        public bool OnExtracVolumeNum(out string sVolumeNum)
        {
            bool bRtn = false;

            sVolumeNum = "";

            try
            {
                ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection col = mc.GetInstances();
                // There is no break here, so with several instances the last SerialNumber wins.
                foreach (ManagementObject mo in col)
                {
                    sVolumeNum = Convert.ToString(mo["SerialNumber"]);
                    bRtn = true;
                }
            }

            catch (Exception)
            {
            }

            return (bRtn);
        }
    }
}
#endregion
