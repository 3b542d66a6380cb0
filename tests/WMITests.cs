/*
 * Checks the WMI wrapper against the stub by writing repository text to a temp file and pointing
 * WMI_REPOSITORY at it, covering which instance supplies each value, missing properties and
 * classes, and a missing file.
 */
using System;
using System.IO;
using GaltaVia;
using Xunit;

public class WMITests
{
    private static WMI WithRepository(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        Environment.SetEnvironmentVariable("WMI_REPOSITORY", path);
        return new WMI();
    }

    [Fact]
    public void ReadsFirstProcessorAndFirstDisk()
    {
        // The value A=1 shows that only the first '=' splits a line; the AMD processor and the M2
        // disk are expected to be ignored, since only the first instance counts.
        WMI wmi = WithRepository("[Win32_Processor]\nManufacturer=Intel\nProcessorId=A=1\n[Win32_Processor]\nManufacturer=AMD\n" +
            "[Win32_DiskDrive]\nModel=M1\nManufacturer=Maker\nSerialNumber=S1\nMediaType=Fixed\n[Win32_DiskDrive]\nModel=M2\n");
        Assert.True(wmi.OnExtractCPUIDAndHDSerialNo(out string cpuId, out string hdSerialNo));
        Assert.Equal("-Intel-A=1", cpuId);
        Assert.Equal("-M1-Maker-S1-Fixed", hdSerialNo);
    }

    [Fact]
    public void KeepsLastOperatingSystemSerial()
    {
        // The second instance's serial is expected, so for this class the last instance wins.
        WMI wmi = WithRepository("[Win32_OperatingSystem]\nSerialNumber=111\n[Win32_OperatingSystem]\nSerialNumber=222\n");
        Assert.True(wmi.OnExtracVolumeNum(out string volumeNum));
        Assert.Equal("222", volumeNum);
    }

    [Fact]
    public void ProcessorWithoutPropertiesAndNoDisk()
    {
        // An empty processor section gives two empty fields, hence "--"; the operating-system
        // header ends that section, so Manufacturer=X is not taken.
        WMI wmi = WithRepository("[Win32_Processor]\n[Win32_OperatingSystem]\nManufacturer=X\n");
        Assert.True(wmi.OnExtractCPUIDAndHDSerialNo(out string cpuId, out string hdSerialNo));
        Assert.Equal("--", cpuId);
        Assert.Equal("", hdSerialNo);
    }

    [Fact]
    public void MissingRepositoryReturnsFalse()
    {
        Environment.SetEnvironmentVariable("WMI_REPOSITORY", "/nonexistent/wmi.txt");
        WMI wmi = new WMI();
        Assert.False(wmi.OnExtractCPUIDAndHDSerialNo(out string cpuId, out string hdSerialNo));
        Assert.False(wmi.OnExtracVolumeNum(out string volumeNum));
        Assert.Equal("", cpuId + hdSerialNo + volumeNum);
    }
}
