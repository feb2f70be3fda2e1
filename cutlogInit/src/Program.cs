using System;
using System.IO;
using System.Security.AccessControl;

namespace cutlogInit
{
    class Program
    {
        static void Main(string[] args)
        {

        Microsoft.Win32.RegistryKey key;
        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");
        String DBFString = (String)key.GetValue("Common AppData") + "\\Fenrobex\\CutLog\\arona.fdb" ;
        FileSecurity fileSecurity = File.GetAccessControl(DBFString);
        fileSecurity.AddAccessRule(new FileSystemAccessRule("USERS", FileSystemRights.Modify, AccessControlType.Allow));
        File.SetAccessControl(DBFString, fileSecurity);
        Console.WriteLine("CutLog database initialised");
        }
    }
}
