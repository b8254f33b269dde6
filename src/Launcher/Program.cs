namespace Launcher;

using Configuration;
using IxsaTix;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Entry point; lets only one copy run and prepares its folder before the main window opens.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Async form that does not block if the target window is not responding.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
    [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ActivateInstance(Process process)
    {
        // 1 is SW_SHOWNORMAL.
        ShowWindowAsync(process.MainWindowHandle, 1);
        SetForegroundWindow(process.MainWindowHandle);
    }

    /// <summary>
    /// Another running process of this program, else null: one that has loaded a module of this
    /// process's main module name. No paths are compared, and no process names: under Mono another
    /// process's name and main module are the mono binary's, though its modules hold the program.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Process FindRunningInstance()
    {
        Process current = Process.GetCurrentProcess();
        string name = current.MainModule.ModuleName;
        foreach (Process process in Process.GetProcesses())
        {
            try
            {
                if (process.Id != current.Id && process.Modules.Cast<ProcessModule>().Any(module => module.ModuleName == name))
                {
                    return process;
                }
            }
            catch (Exception)
            {
                // A process whose modules this user may not read is not this program's.
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [STAThread]
    private static void Main()
    {
        Process instance = FindRunningInstance();
        if (instance != null)
        {
            MessageBox.Show(fqYaK5f5WkAJcPs83g.RuntimeGuard.YfeSqhbVc2(1218));
            ActivateInstance(instance);
            // Ends with exit code 1, so this second copy never starts a service of its own.
            Environment.Exit(1);
            return;
        }

        string folder = Application.StartupPath + fqYaK5f5WkAJcPs83g.RuntimeGuard.YfeSqhbVc2(1248);

        // Checked first, though CreateDirectory also succeeds when the folder exists.
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        AppConfig.LabelBaseFolder = folder;

        Application.EnableVisualStyles();
        // Must run before any window is created, or Windows Forms throws.
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new frmMain());
    }
}
