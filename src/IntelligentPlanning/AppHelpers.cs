using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Error and bet-failure log of the run log (RunLog/run-yyyyMMdd.log).
    /// </summary>
    public static class Class10
    {
        /// <summary>
        /// Logs a failed bet round of a task while 保存日志 (Class11.bool_1) is on.
        /// </summary>
        public static void smethod_2(ConfigurationStatus.AutoBets pBets)
        {
            if (Class11.bool_1)
            {
                AppStatus.RunLogRaw("投注失败", pBets.Name + "\t" + pBets.ErrorState + "\t" + pBets.PTState);
            }
        }

        public static void smethod_5(Exception pException, string pText = "")
        {
            AppStatus.RunLogRaw("异常", (pText == "" ? "" : pText + " ") + pException);
        }

        public static void smethod_6(string pError, string pText = "")
        {
            AppStatus.RunLogRaw("错误", (pText == "" ? "" : pText + " ") + pError);
        }
    }

    /// <summary>
    /// The main window, for the editor panels that call back into it.
    /// </summary>
    public static class Class0
    {
        public static Form form_0 => Program.MainForm;
    }

    public static class MainHost
    {
        public static Form MainForm => Program.MainForm;
    }

    public static class AppSettings
    {
        public static ConfigurationStatus.AppType CurrentAppType => Class11.appType_0;
    }

    public static class BetsHelper
    {
        public static int GetBetsCodeCount(List<string> pNumberList, string pPlay, List<int> pRXWZ)
        {
            return Class1.GetBetsCodeCount(pNumberList, pPlay, pRXWZ);
        }
    }

    public static class CommonHelper
    {
        /// <summary>
        /// True when another copy runs from the same folder (one copy per folder): the folder's
        /// running.pid names a live process of this program. Otherwise this copy writes its own id.
        /// </summary>
        public static bool IsAlreadyRunning()
        {
            string path = System.IO.Path.Combine(Application.StartupPath, "running.pid");
            Process current = Process.GetCurrentProcess();
            try
            {
                if (int.TryParse(System.IO.File.ReadAllText(path).Trim(), out int id) && id != current.Id)
                {
                    Process other = Process.GetProcessById(id);
                    // This folder's program file: on Windows it is the process's main module; under Mono that is the runtime
                    // for every Mono process, and the system's map of the process's files names the program it loaded.
                    string program = typeof(CommonHelper).Assembly.Location;
                    string maps = "/proc/" + id + "/maps";
                    if (!other.HasExited && (System.IO.File.Exists(maps) ? System.IO.File.ReadAllText(maps).Contains(" " + program + "\n") : string.Equals(other.MainModule.FileName, program, StringComparison.OrdinalIgnoreCase)))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            System.IO.File.WriteAllText(path, current.Id.ToString());
            return false;
        }

        public static void ShowMessage(string pHint, bool pIsShow, MessageBoxIcon pIcon, string pTitle)
        {
            Class1.smethod_55(pHint, pIsShow, pIcon, pTitle);
        }

        public static string GetDataDirectory()
        {
            return Class1.smethod_58();
        }
    }
}
