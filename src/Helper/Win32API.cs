/*
 * Saves and restores a WPF window's position, size and show state through the Win32
 * GetWindowPlacement and SetWindowPlacement calls, keeping the placement in application settings.
 * Each instance is bound to one owner window and a default size. SourceInitialized applies the
 * stored placement and must run once the window has a native handle. Close reads the live
 * placement and stores it. The settings entry is chosen from the owner's exact runtime type.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Interop;

using IXDAZO.Properties;

using System.IO.Ports;
using System.Management;


namespace IXDAZO.Helper
{
    /// <summary>
    /// The four edges are public fields. A C# struct is laid out sequentially by default, so their
    /// declared order is their memory order.
    /// </summary>
    [Serializable]
    public struct RECT
    {
        //仕方ないのでメンバ変数をpublicにする。

        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        // コンストラクタ
        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

    }

    // ウィンドウの表示状態を制御する
    public class Win32API
    {

        // ウィンドウの場所・大きさを保存・復元する処理はここにも入れておくことにする。

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// Win32 show-state values, compared against the stored showCmd.
        /// </summary>
        const Int32 SW_SHOWNORMAL = 1;
        const Int32 SW_SHOWMINIMIZED = 2;

        private Window _owner;
        private int _defszX;
        private int _defszY;

        public Win32API(Window owner, int defszX, int defszY)
        {
            _owner = owner;
            _defszX = defszX;
            _defszY = defszY;
        }

        public void SourceInitialized()
        {
            WINDOWPLACEMENT windowplacement = GetWindowPlacementInfo();

            // A stored rectangle with zero width or height is replaced by one at 0,0 with the
            // default size. For example, Left=Right=0 becomes 0,0,_defszX,_defszY.
            if ((windowplacement.normalPosition.Right == windowplacement.normalPosition.Left)
                || (windowplacement.normalPosition.Bottom == windowplacement.normalPosition.Top))
            {
                windowplacement.normalPosition.Left = 0;
                windowplacement.normalPosition.Top = 0;
                windowplacement.normalPosition.Right = _defszX;
                windowplacement.normalPosition.Bottom = _defszY;
            }
            // SetWindowPlacement expects length to hold the structure size, so it is reset on
            // every call.
            windowplacement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
            windowplacement.flags = 0;
            // A window saved while minimized reopens in the normal state, and any other state is
            // kept.
            windowplacement.showCmd = (windowplacement.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : windowplacement.showCmd);

            // WindowInteropHelper.Handle is zero until the native window exists, which is why this
            // runs from the source-initialized stage.
            IntPtr hWnd = (new WindowInteropHelper(_owner)).Handle;
            SetWindowPlacement(hWnd, ref windowplacement);
        }

        /// <summary>
        /// Call this before the window is destroyed, while the handle still gives the live
        /// placement, so the next SourceInitialized can restore it.
        /// </summary>
        public void Close()
        {
            WINDOWPLACEMENT windowplacement = new WINDOWPLACEMENT();
            IntPtr hWnd = (new WindowInteropHelper(_owner)).Handle;
            GetWindowPlacement(hWnd, out windowplacement);

            SetWindowPlacementInfo(windowplacement);

        }

        private WINDOWPLACEMENT GetWindowPlacementInfo()
        {
            // Uses exact type equality, so a subclass of either window takes the last branch and
            // reads the main window's entry.
            if (_owner.GetType().Equals(typeof(MainWindow)))
            {
                return Settings.Default.Windowplacement;
            }
            else if (_owner.GetType().Equals(typeof(IXDAZO.View.dlFileListView)))
            {
                return Settings.Default.WindowPlacement_dlFileList;
            }
            else
            {
                return Settings.Default.Windowplacement;
            }
        }

        /// <summary>
        /// An owner of any other type writes nothing, but the settings are still saved.
        /// </summary>
        private void SetWindowPlacementInfo(WINDOWPLACEMENT wp)
        {
            if (_owner.GetType().Equals(typeof(MainWindow)))
            {
                Settings.Default.Windowplacement = wp;
            }
            else if (_owner.GetType().Equals(typeof(IXDAZO.View.dlFileListView)))
            {
                Settings.Default.WindowPlacement_dlFileList = wp;
            }
            Settings.Default.Save();
        }

    }
}
