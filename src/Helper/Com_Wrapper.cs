/*
 * Finds a supported card reader on USB and returns its COM port number and kind, and registers a
 * window to be notified of HID interface changes. The scan lists every USB controller-to-device
 * link through WMI and compares each dependent device ID with four fixed IDs. When an ID matches,
 * it looks up that device's Plug and Play caption and reads the port number from a "(COMn)"
 * suffix. IsExistUSBDevice(ref, ref) runs the scan while holding GLOBAL.myLock, so calls from
 * different threads or instances do one scan at a time. It reports success when the port number is
 * above zero.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Management;
using System.Text.RegularExpressions;
using IWshRuntimeLibrary;
using File = System.IO.File;



namespace IXDAZO.Helper
{
    class Com_Wrapper
    {
        //変更修正ここから
        string MCR4VDevName = @"USB\\VID_0CCF&PID_DE00\\" + "0001";
        /// <summary>
        /// In these verbatim strings each "\\" is two backslash characters. This matches the
        /// escaped form of the device ID inside a WMI object path, which is the form the scan
        /// compares against.
        /// </summary>
        string MCR4VDevName_REV1 = @"USB\\VID_0CCF&PID_DE00&REV_0100\\" + "0001";
        string MCR4TCDevName = @"USB\\VID_0CCF&PID_DE10\\" + "0001";
        string MCR4TCDevName_REV1 = @"USB\\VID_0CCF&PID_DE10&REV_0100\\" + "0001";
        //変更修正ここまで
        MCR4VKindEnum kindEnum = MCR4VKindEnum.NoKind; 

        /// <summary>
        /// comNum stays 0 and Mcr4vKind stays NoKind unless a matching device with a readable COM
        /// caption is found.
        /// </summary>
        class ComDevInfo
        {
            public int comNum;
            public MCR4VKindEnum Mcr4vKind = MCR4VKindEnum.NoKind;
        }

        delegate ComDevInfo DelegateIsExistUSBDevice();
        /// <summary>
        /// Static, so all instances share this field. It is only reassigned inside the lock.
        /// </summary>
        static DelegateIsExistUSBDevice delegateIsExistUSBDevice;

        public Com_Wrapper()
        {
            // Created once, so every scan locks the same object.
            if (GLOBAL.myLock == null)
            {
                GLOBAL.myLock = new object();
            }
        }

        /// <summary>
        /// USBにMCRが接続されているかどうか返す
        /// </summary>
        /// <returns></returns>
        public bool IsExistUSBDevice(ref int comNum, ref MCR4VKindEnum mcrkind)
        {
            bool retBool = true;

            lock (GLOBAL.myLock)
            {
                delegateIsExistUSBDevice = new DelegateIsExistUSBDevice(IsExistUSBDevice);
                // EndInvoke is called right away, so the caller waits for the scan on the pool
                // thread as if the call were direct.
                IAsyncResult itfAsync = delegateIsExistUSBDevice.BeginInvoke(null, null);
                ComDevInfo devInfo = delegateIsExistUSBDevice.EndInvoke(itfAsync);

                comNum = devInfo.comNum;
                mcrkind = devInfo.Mcr4vKind;

                //MCRが見つかったか、見つからないか
                if (comNum <= 0)
                {
                    retBool = false;
                }
            }

            return retBool;
        }

        /// <summary>
        /// デバイス通知要求
        /// </summary>
        /// <param name="Handle"></param>
        public void RegisterHidNotification(IntPtr Handle)
        {
            Win32.DEV_BROADCAST_DEVICEINTERFACE di = new Win32.DEV_BROADCAST_DEVICEINTERFACE();
            int size = Marshal.SizeOf(di);

            di.dbcc_size = size;
            // Setting dbcc_size to the marshalled size and the HID interface class GUID makes the
            // window receive WM_DEVICECHANGE messages for HID interfaces. The flag value 0 passed
            // below means the handle is a window handle.
            di.dbcc_devicetype = 0x05;    // DBT_DEVTYP_DEVICEINTERFACE
            di.dbcc_reserved = 0;
            di.dbcc_classguid = Win32.GUID_DEVINTERFACE_HID;
            di.dbcc_name = 0;
            IntPtr filter = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(di, filter, true);
            Win32.RegisterDeviceNotification(Handle, filter, 0);
            // The filter is only read during the call.
            Marshal.FreeHGlobal(filter);
        }

        //変更修正ここから
        bool IsMCR4VDevName(string devname)
        {
            return devname==MCR4VDevName_REV1 || devname == MCR4VDevName;
        }

        bool IsMCR4TCDevName(string devname)
        {
            return devname==MCR4TCDevName_REV1 || devname == MCR4TCDevName;
        }
        //変更修正ここまで

        ComDevInfo IsExistUSBDevice()
        {
            ComDevInfo retInfo = new ComDevInfo();
            // Resetting this instance field keeps a previous scan's kind from carrying over when
            // nothing matches.
            kindEnum = MCR4VKindEnum.NoKind;

            //変更修正ここから
            int comNum = 0;

            string wmiQuery = "Select * From Win32_USBControllerDevice";
            ManagementObjectSearcher responseQuery = new ManagementObjectSearcher(wmiQuery);
            try
            {
                ManagementObjectCollection queryCollection = responseQuery.Get();
                comNum = 0;
                foreach (ManagementObject row in queryCollection) 
                {
                    string depend = row.Properties["Dependent"].Value.ToString();
                    depend = depend.Replace('"'.ToString(), "");
                    // Dependent is an object path such as
                    // ...Win32_PnPEntity.DeviceID="USB\\VID_...". Removing the quotes and taking
                    // the text after the first '=' leaves only the escaped device ID. A path
                    // without '=' throws here, and the catch below then returns "not found".
                    depend = depend.Split(new char[] { '=' })[1];
                    if (IsMCR4VDevName(depend) || IsMCR4TCDevName(depend))
                    {
                        // The TC IDs are checked first. The two ID sets do not overlap, so each
                        // match yields exactly one kind.
                        if (IsMCR4TCDevName(depend))
                        {
                            kindEnum = MCR4VKindEnum.TC;
                        }
                        else if (IsMCR4VDevName(depend))
                        {
                            kindEnum = MCR4VKindEnum.V;
                        }

                        // The escaped ID goes straight into the WQL literal, where the backslashes
                        // must stay doubled.
                        wmiQuery = "Select * From Win32_PnPEntity Where DeviceID = '" + depend + "'";
                        ManagementObjectSearcher q = new ManagementObjectSearcher(wmiQuery);
                        ManagementObjectCollection qc = q.Get();
                        foreach (ManagementObject oj in qc) {
                            string str = oj.Properties["Caption"].Value.ToString();

                            string[] patterns = new string[] { @"FenteVia General UsbUart Port \(COM(?'com'(\d)+)\)",@"FENBENOR General UsbUart Port \(COM(?'com'(\d)+)\)" };
                            for (int p = 0; p < patterns.Length; p++)
                            {
                                Match m = Regex.Match(str, patterns[p], (RegexOptions.Singleline | RegexOptions.IgnoreCase));
                                // A failed match gives an empty group value, which the length
                                // check rejects. A caption ending in "(COM5)" gives "5", so comNum
                                // is 5.
                                string mStr = m.Groups["com"].Value;

                                if (MyCommonUty.IsNumeric(mStr) && mStr.Length > 0)
                                {
                                    comNum = Convert.ToInt32(mStr);
                                    retInfo.Mcr4vKind = kindEnum;
                                    retInfo.comNum = comNum;
                                    // The scan stops at the first device whose caption matches
                                    // either pattern.
                                    return retInfo;     
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any WMI or parsing exception ends the scan with the empty result.
                return retInfo;
            }

            return retInfo;
        }
    }
}
