/*
 * Interop layouts for the user32 window-placement calls and for registering device-change
 * notifications.
 */
using System;
using System.Runtime.InteropServices;

namespace IXDAZO.Helper
{
    /// <summary>
    /// C# structs are sequential by default, so POINT matches the native two-int layout without an
    /// explicit StructLayout.
    /// </summary>
    [Serializable]
    public struct POINT
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// user32のGetWindowPlacement/SetWindowPlacementと同じ並び
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        /// <summary>
        /// Must hold the structure size, for example from Marshal.SizeOf, before GetWindowPlacement
        /// or SetWindowPlacement is called.
        /// </summary>
        public int length;
        public int flags;
        public int showCmd;
        public POINT minPosition;
        public POINT maxPosition;
        public RECT normalPosition;
    }

    /// <summary>
    /// デバイス通知の登録
    /// </summary>
    static class Win32
    {
        public static Guid GUID_DEVINTERFACE_HID = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            /// <summary>
            /// Stands for the first character of the variable-length name; dbcc_size must be set
            /// before the structure is marshalled into the buffer passed as NotificationFilter.
            /// </summary>
            public short dbcc_name;
        }

        /// <summary>
        /// Returns IntPtr.Zero on failure; SetLastError lets Marshal.GetLastWin32Error report the
        /// reason.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags);
    }
}
