/*
 * Starts the application as a single instance and handles an optional "/e" switch.
 * Application_Startup stores the first argument in eventArg, then asks the single-instance helper
 * whether this is the first instance. A later instance always exits. If it was started with "/e",
 * it first force-kills a matching process found by GetPreviousProcess. A first instance started
 * with "/e" exits at once, so "/e" ends in exit on both paths. WindowActivate restores a minimised
 * window and then brings it to the front.
 */
using System;
using System.IO;
using System.Windows;
using System.Runtime.InteropServices;
using System.Diagnostics;
using IXDAZO.Helper.SingleInstanceApp;
using IXDAZO.ViewModel;


namespace IXDAZO
{
    public partial class App : Application
    {
        /// <summary>
        /// Win32 ShowWindow command value that restores a minimised window to its former size and
        /// position.
        /// </summary>
        const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        static extern int ShowWindow(System.IntPtr handle, int command);
        [DllImport("user32.dll")] 
        static extern int SetForegroundWindow(System.IntPtr handle);
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);
        
        /// <summary>
        /// First command-line argument, or empty when none was given.
        /// </summary>
        public static string eventArg = "";

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if ( e.Args.Length > 0 )
            {
                eventArg = e.Args[0];
            }
            
            if( ! Helper.SingleInstanceApp.Helper.IsFirstInstance() )
            {
                if( eventArg.Length > 0 && eventArg == "/e" )
                {
                    // 先に起動している方のプロセスを終了（強制）
                    Process prevProc = GetPreviousProcess();

                    // Null when no other matching process exists, and then nothing is killed.
                    if (prevProc != null)
                        prevProc.Kill();
                }
                // 起動プロセスを終了
                System.Environment.Exit(0);
                              
            }
            else
            {
                if( eventArg.Length > 0 && eventArg == "/e" )
                {
                    // 起動プロセスを終了
                    System.Environment.Exit(0);
                }
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
        }
        //指定したハンドルのウィンドウをアクティブにする
        public void WindowActivate(System.IntPtr hWnd)
        {
            //もしウィンドウが最小化されていたら元に戻す
            if (IsIconic(hWnd))
            {
                ShowWindowAsync(hWnd, SW_RESTORE);
            }
            SetForegroundWindow(hWnd);
        }
        /// <summary>
        /// Returns the first process, other than this one, that has the same process name and the
        /// same main-module file name (folder ignored, case-insensitive). Returns null when none
        /// matches.
        /// </summary>
        public Process GetPreviousProcess()
        {
            // 現在のプロセスを取得
            Process current = Process.GetCurrentProcess();
            // 現在のプロセスと同じ名前のプロセスをすべて取得
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            // 同じ名前のプロセスをすべて調べる
            foreach (Process process in processes)
            {
                // 同じプロセスのIDだったら無視
                if (process.Id != current.Id)
                {
                    // プロセスのフルパス名を比較して同じファイルかどうか調べる
                    if (string.Compare(
                        Path.GetFileName(process.MainModule.FileName),
                        Path.GetFileName(current.MainModule.FileName), true) == 0)
                    {
                        // 同じフルパス名のファイルを発見
                        // 現在のプロセスより先に起動されている
                        return process;
                    }
                }
            }

            return null;
        }

    }
}
