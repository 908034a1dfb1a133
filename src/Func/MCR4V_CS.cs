/*
 * Declares the native entry points of the TdMCR4VCom library and builds two queries on top of
 * them: the recording state, and the number of stored records of a master unit or of a slave
 * reached through it. Every call names the unit by its serial number. Slave access works by
 * assigning the slave, calling the slave variants, then assigning 0 to return to the master. The
 * static fields are process-wide and shared by all units, and MyIsRecState refreshes
 * MyRecStartState on each successful query.
 */
using System.Runtime.InteropServices;
using IXDAZO.Helper;
using IXDAZO.Properties;

namespace IXDAZO.Func
{
    /// <summary>
    /// 記録計の通信DLL(TdMCR4VCom)の呼び出しと、それを使った共通処理。
    /// 戻り値は0が正常、負がエラー(-2:COMポートが開けない、-8/-15:本機が拒否、-14:本機が削除中)。
    /// </summary>
    static class MCR4V_CS
    {
        /// <summary>
        /// Every import loads this library by name on first use; if it cannot be loaded, the call
        /// throws DllNotFoundException instead of returning an error code.
        /// </summary>
        private const string DllName = "TdMCR4VCom";

        /// <summary>本機の空きメモリ(バイト)。GetDeviceInfoの最後の出力。uint.MaxValueは未取得。</summary>
        public static uint MyMemSpace = uint.MaxValue;

        /// <summary>最後に確認した記録状態</summary>
        public static RecStartStateEnum MyRecStartState = RecStartStateEnum.Stop;

        #region DLL

        /// <summary>使えるCOMポートのportFlags[ポート番号-1]を1にして、その数を返す</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_IsConnect(byte[] portFlags, int count);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_GetConctDevice(ushort port, ref uint serial, ref ushort devCode);

        /// <summary>
        /// All ref arguments are outputs; the helpers below read only recState and recListCount and
        /// discard the rest.
        /// </summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_GetDeviceInfo(uint serial, ref ushort firmVersion, ref byte batteryLevel, ref byte recState, ref byte recListCount, ref uint recUseMemByteCount);

        /// <summary>記録numberのヘッダ(設定テーブル)。0は記録中のデータと現在の設定。</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_GetDataHeader(uint serial, int number, byte[] buf);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_GetSlvDataHeader(uint serial, int number, byte[] buf, int timeout);

        /// <summary>子機slaveNoを通信先にする。0で親機に戻す。</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_AssignSlave(uint serial, uint slaveNo, int mode, int timeout);

        /// <summary>最後にヘッダを読んだ記録のデータ。読んだバイト数を返す。</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_DownloadRecData(uint serial, uint size, int retry, byte[] buf);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_SlvDownloadRecData(uint serial, uint size, int retry, byte[] buf, int timeout);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_GetDlRcvStatus(uint serial, ref uint totalByte, ref uint receivedByte);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_CancelDownload(uint serial);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_RecStart(uint serial, byte[] table, int size);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_SyncRecStart(uint serial, byte[] table, int size, ref uint triggerToTime, ref uint triggerToTimeMs, int timeout);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_RecStop(uint serial, int timeout);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_SyncRecStop(uint serial, int timeout);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_GetSetTable(uint serial, byte[] buf, int size, int startPos);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_SetSetTable(uint serial, byte[] data, int size, int startPos);

        /// <summary>記録numberを削除する。0はすべて。</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_DeleteRecData(uint serial, int number);

        /// <summary>
        /// With CharSet.Unicode the char[] is passed as UTF-16, and the caller must size it to hold
        /// the name.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode)]
        public static extern int TdMCR4VCom_GetDeviceName(uint serial, char[] name);

        /// <summary>時刻("YYYYMMDDhhmmsscc")、UTCとの差とサマータイムの差(秒)を設定する</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_SetTime(uint serial, byte[] time, int diffTime, int dstTime);

        /// <summary>親機と子機の情報(1台6バイト)を読む。正常時は台数(正)を返す。</summary>
        [DllImport(DllName)]
        public static extern int TdMCR4VCom_CallOver(uint serial, byte[] buf, int size, int timeout);

        [DllImport(DllName)]
        public static extern int TdMCR4VCom_ResetFuctory(uint serial, byte param);

        #endregion

        #region 共通処理

        /// <summary>
        /// 本機の記録状態。記録中または開始待ちがStart、それ以外はStop。MyRecStartStateも更新する。
        /// </summary>
        public static int MyIsRecState(uint serial, uint slaveNo, out RecStartStateEnum state)
        {
            ushort firmVersion = 0;
            byte batteryLevel = 0;
            byte recState = 0;
            byte recListCount = 0;
            uint recUseMemByteCount = 0;
            state = RecStartStateEnum.Stop;
            // On a nonzero return, state stays at the Stop default and MyRecStartState is not
            // touched, so it keeps the value from the last successful call.
            int ret = TdMCR4VCom_GetDeviceInfo(serial, ref firmVersion, ref batteryLevel, ref recState, ref recListCount, ref recUseMemByteCount);
            if (ret == 0)
            {
                // Only the low four bits are compared with the two settings values; for example
                // recState 0x21 gives nowState 1. A zero recState always yields Stop, even if a
                // setting equals 0.
                int nowState = recState & 0x0f;
                if (recState != 0 && (nowState == Settings.Default.RecState_Sync_Rec || nowState == Settings.Default.RecState_Sync_ReserveWait))
                {
                    state = RecStartStateEnum.Start;
                }
                MyRecStartState = state;
            }
            return ret;
        }

        /// <summary>
        /// 保存されている記録の数。子機は割り当ててからヘッダを読める数を数え、親機に戻す。
        /// </summary>
        public static int MyRetRecDataListCount(uint serial, uint slaveNo, out byte count)
        {
            count = 0;
            // For the master, the count is the recListCount output of GetDeviceInfo, written
            // straight into count by ref.
            if (slaveNo == 0)
            {
                ushort firmVersion = 0;
                byte batteryLevel = 0;
                byte recState = 0;
                uint recUseMemByteCount = 0;
                return TdMCR4VCom_GetDeviceInfo(serial, ref firmVersion, ref batteryLevel, ref recState, ref count, ref recUseMemByteCount);
            }
            // The returned code is only the assignment result; a failed header read ends the count
            // rather than producing an error.
            int ret = TdMCR4VCom_AssignSlave(serial, slaveNo, 0, 300);
            if (ret == 0)
            {
                byte[] buf = new byte[Settings.Default.MaxTableByteCount];
                // Probes headers 1, 2, and so on until one fails: if headers 1 to 3 answer and 4
                // does not, count is 3. The byte.MaxValue guard stops count++ from wrapping to 0,
                // so at most 255 records are counted.
                while (count < byte.MaxValue && TdMCR4VCom_GetSlvDataHeader(serial, count + 1, buf, 2000) == 0)
                {
                    count++;
                }
                // Returns to the master even when counting stopped early; the result of this call
                // is ignored.
                MyTdMCR4VCom_AssignSlave_Unlock(serial, slaveNo);
            }
            return ret;
        }

        /// <summary>
        /// 子機の割り当てを解除する(親機に戻す)
        /// </summary>
        public static int MyTdMCR4VCom_AssignSlave_Unlock(uint serial, uint slaveNo)
        {
            // Assigning slave number 0 returns communication to the master.
            return TdMCR4VCom_AssignSlave(serial, 0, 0, 300);
        }

        #endregion
    }
}
