/*
 * Runs both lookups and prints each success flag, followed by the values that lookup extracted.
 */
#:project ../src/WMI.csproj
var wmi = new GaltaVia.WMI();
Console.WriteLine($"{wmi.OnExtractCPUIDAndHDSerialNo(out string cpuId, out string hdSerialNo)} {cpuId} {hdSerialNo}");
Console.WriteLine($"{wmi.OnExtracVolumeNum(out string volumeNum)} {volumeNum}");
