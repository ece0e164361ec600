/*
 * Scans the machine-wide Uninstall registry key for entries whose display name contains
 * "Intelligent API Bridge" and runs each one's uninstall command silently through cmd.exe. After
 * each launch it waits up to 15 seconds, then checks every 5 seconds, up to ten times, until that
 * entry's subkey disappears. Errors are printed to the console instead of ending the program.
 */
using System;
using Microsoft.Win32;


namespace IABUninstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            try {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
                foreach (string subKeyName in reg.GetSubKeyNames())
                {
                    RegistryKey subKey = reg.OpenSubKey(subKeyName);
                    // Convert.ToString turns a missing value into an empty string, so the Contains
                    // checks below do not throw for entries without these values.
                    string displayName = Convert.ToString(subKey.GetValue("DisplayName"));
                    string uninstallStr = Convert.ToString(subKey.GetValue("UninstallString"));
                    subKey.Close();
                    // Catching errors per entry lets a failure on one uninstall leave the scan of
                    // the remaining entries running.
                    try {
			            if (displayName.Contains("Intelligent API Bridge")) {
							Console.WriteLine("");
                            Console.WriteLine("Uninstalling IAB...");
                            if (uninstallStr.Contains("ProgramData")) {
								
								System.Diagnostics.Process proc = new System.Diagnostics.Process {
									StartInfo = {
										FileName = "cmd.exe",
										Arguments = "/c "+ uninstallStr + " /quiet",
										RedirectStandardInput = true,
										RedirectStandardOutput = true,
										CreateNoWindow = true,
										UseShellExecute = false
									}
								};
								proc.Start();
								proc.WaitForExit(15000);
								// At most ten 5-second sleeps, about 50 seconds after the initial
								// wait. A null subkey means the entry is gone, so the loop stops
								// early.
								for (int i = 0; i < 10; i++) {
									System.Threading.Thread.Sleep(5000);
									try {
										RegistryKey iabKey = reg.OpenSubKey(subKeyName);
										if (iabKey == null) break;
										iabKey.Close();
									} catch (Exception e) {
										Console.WriteLine(e.Message);
										break;
									}
								}
								proc.Close();
							} else {
									System.Diagnostics.Process proc = new System.Diagnostics.Process {
										StartInfo = {
											FileName = "cmd.exe",
											Arguments = "/c "+ uninstallStr +" /Qn",
											RedirectStandardInput = true,
											RedirectStandardOutput = true,
											CreateNoWindow = true,
											UseShellExecute = false
										}
									};
									proc.Start();
									proc.WaitForExit(15000);
									for (int i = 0; i < 10; i++) {
										System.Threading.Thread.Sleep(5000);
										try {
											RegistryKey iabKey = reg.OpenSubKey(subKeyName);
											if (iabKey == null) break;
											iabKey.Close();
										} catch (Exception e) {
											Console.WriteLine(e.Message);
											break;
										}
									}
									proc.Close();
							}
						}
					} catch (Exception inner) {
						Console.WriteLine(inner.Message);
					}
                }
            } catch (Exception outer) {
                // The "Outer" prefix marks failures while opening or enumerating keys, such as a
                // subkey that fails to open, which end the whole scan.
                Console.WriteLine("Outer " + outer.Message);
            }
        }
    }
}
