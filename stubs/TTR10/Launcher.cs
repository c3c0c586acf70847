// STAND-IN launcher (README): puts the TTR10 stand-in in place of DeviceList.Local,
// then runs a program's own Main.
//   mono TTR10Stub.exe PROGRAM.exe [REPORTS-FILE]
// REPORTS-FILE holds raw report records of ReportFirmware.RecordSize bytes each.
using System;
using System.Reflection;

namespace TTR10Stub
{
    public static class Launcher
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: TTR10Stub.exe PROGRAM.exe [REPORTS-FILE]");
                return 2;
            }
            StubDeviceList.Install(new StubDeviceList(args.Length > 1 ? ReportFirmware.ReadRecords(args[1]) : null));
            MethodInfo main = Assembly.LoadFrom(args[0]).EntryPoint;
            main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
            return 0;
        }
    }
}
