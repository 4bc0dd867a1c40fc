/*
 * Locates a running TeklaStructures process and exposes its main window handle as a Windows Forms
 * owner, returning zero when none is found.
 */
using System;
using System.Diagnostics;


namespace CS_TeklaStructures_RFEM_Link
{
    public class TeklaMainWindow : System.Windows.Forms.IWin32Window
    {

        IntPtr tekla_handle = IntPtr.Zero;

        /// <summary>
        /// Each read repeats the process lookup rather than caching the result.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (Get_Tekla_MainWindowhandle())
                {
                    return tekla_handle;
                }
                else
                {
                    return IntPtr.Zero;
                }
            }
        }

        bool Get_Tekla_MainWindowhandle()
        {
            bool bFound = false;

            while (!bFound)
            {
                var procs = Process.GetProcessesByName("TeklaStructures");

                foreach (var proc in procs)
                {
                    if (proc != null)
                    {
                        // A found process can still have a zero MainWindowHandle if it shows no
                        // main window.
                        tekla_handle = proc.MainWindowHandle;
                        bFound = true;
                        break; // Just go with the first one found
                    }
                }
                if (bFound)
                {
                    break;
                }

                // Reached only when no process matched, clearing any handle from an earlier read.
                tekla_handle = IntPtr.Zero;
                break;
            }

            return bFound;
        }

    }
}
