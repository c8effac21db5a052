using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace CrudeModStarter
{
    class Program
    {
        const string _modName = "Galtania";

        static void Main(string[] args)
        {
            Console.WriteLine("Zed's Crude DoW2 ModLauncher");
            Console.WriteLine("-----------------------------");
            Console.WriteLine("Searching for STEAM...");

            string exe = GetSteamExe();
            if (exe == null)
            {
                Console.WriteLine("Could not find STEAM!\nPlease ensure that STEAM is installed.\nPress any key to continue...");
                Console.Read();
                return;
            }

            Console.WriteLine("Starting Galtania...");

            string arg = "-applaunch 20570 -modname Galtania";
            if (args.Length > 0)
            {
                // Extra arguments are appended in order, each followed by a space; one that
                // contains a space is put in double quotes so that it reaches the client whole, with
                // its trailing backslashes doubled so that they don't escape the closing quote.
                arg += ' ';
                foreach (string b in args)
                    arg += (b.Contains(" ") ? '"' + b + b.Substring(b.TrimEnd('\\').Length) + '"' : b) + ' ';
            }

            Process.Start(exe, arg);
        }

        static string GetSteamExe()
        {
            // Read from the current user's hive only.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam");
            // Returns null when either the key or its SteamExe value is absent, which makes Main
            // print the not-found message.
            if (reg == null || reg.GetValue("SteamExe") == null)
                return null;

            return reg.GetValue("SteamExe").ToString();
        }
    }
}
