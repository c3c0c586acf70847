// STAND-IN for the USB HID bus: the TTR10 and its ARM board can't be had here (README).
// Subclasses of HidSharp's DeviceList, HidDevice and HidStream that carry the 65-byte reports
// to and from a StubDevice in memory.
using System;
using System.Collections.Generic;
using System.Reflection;
using HidSharp;

namespace TTR10Stub
{
    /// <summary>
    /// Gives HidSharp a device list whose devices live in memory. Install swaps the list in for
    /// DeviceList.Local by reflection. Each StubHidDevice opens a StubHidStream, which hands every
    /// written report to its StubDevice's Receive and takes every read from NextReport.
    /// </summary>
    public class StubDeviceList : DeviceList
    {
        public readonly List<StubHidDevice> Devices = new List<StubHidDevice>();

        // The report firmware and the ARM board, as the programs name them.
        public StubDeviceList(IList<byte[]> reports)
        {
            Devices.Add(new StubHidDevice("ZENREMEX TTR10 HID", 0x2201, new ReportFirmware(reports)));
            Devices.Add(new StubHidDevice("ZENREMEX USB HID", 0x2202, new ArmBoard()));
        }

        public StubDeviceList(params StubHidDevice[] devices)
        {
            Devices.AddRange(devices);
        }

        // Puts a device list in place of DeviceList.Local (its setter is not public).
        public static void Install(DeviceList list)
        {
            typeof(DeviceList).GetProperty("Local", BindingFlags.Public | BindingFlags.Static)
                .GetSetMethod(true).Invoke(null, new object[] { list });
        }

        public override IEnumerable<Device> GetAllDevices()
        {
            return Devices.ToArray();
        }

        public override bool AreDriversBeingInstalled
        {
            get { return false; }
        }
    }

    public class StubHidDevice : HidDevice
    {
        readonly string productName;
        readonly int productID;
        public readonly StubDevice Device;

        public StubHidDevice(string productName, int productID, StubDevice device)
        {
            this.productName = productName;
            this.productID = productID;
            Device = device;
        }

        protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig)
        {
            return new StubHidStream(this);
        }

        public override string GetProductName(GetStringFlags flags) { return productName; }
        public override string GetManufacturer(GetStringFlags flags) { return "ZENREMEX"; }
        public override string GetSerialNumber(GetStringFlags flags) { return productID.ToString(); }
        public override string GetFileSystemName() { return DevicePath; }
        public override int GetMaxInputReportLength() { return StubDevice.ReportLength; }
        public override int GetMaxOutputReportLength() { return StubDevice.ReportLength; }
        public override int GetMaxFeatureReportLength() { return 0; }
        public override string DevicePath { get { return "stub:" + productName; } }
        public override int ProductID { get { return productID; } }
        public override int VendorID { get { return 0x1209; } }
        public override int ReleaseNumberBcd { get { return 0x0100; } }
    }

    public class StubHidStream : HidStream
    {
        readonly StubDevice device;

        public StubHidStream(StubHidDevice hidDevice) : base(hidDevice)
        {
            device = hidDevice.Device;
            ReadTimeout = 3000;
            WriteTimeout = 3000;
        }

        public override int ReadTimeout { get; set; }
        public override int WriteTimeout { get; set; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            byte[] report = device.NextReport(ReadTimeout);
            if (report == null)
                throw new TimeoutException("The device did not answer.");
            int len = Math.Min(count, report.Length);
            Array.Copy(report, 0, buffer, offset, len);
            return len;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] report = new byte[count];
            Array.Copy(buffer, offset, report, 0, count);
            device.Receive(report);
        }

        /// <summary>
        /// Feature reports are refused here, unlike HidSharp's HidStream, which exchanges them with
        /// the device.
        /// </summary>
        public override void GetFeature(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override void SetFeature(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    }
}
