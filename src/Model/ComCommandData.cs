/*
 * Plain data holders for the payloads of device commands. CommunicateDataModel places them into
 * ArrayLists after itself, and the ixdazoData fields receive its settings object.
 */
using System;
using System.Collections.Generic;

namespace IXDAZO.Model
{
    /// <summary>
    /// 0x20(保存リスト、設定の読込み)の送信データ
    /// </summary>
    class Command_Send_0x20
    {
        public IXDAZOData ixdazoData;
    }

    /// <summary>
    /// 0x31(記録開始)の送信データ
    /// </summary>
    class Command_Send_0x31
    {
        /// <summary>
        /// Carries only the settings object; the warning flag travels as a separate ArrayList
        /// element.
        /// </summary>
        public IXDAZOData ixdazoData;
    }

    /// <summary>
    /// 0x35(本体情報)の送信データ
    /// </summary>
    class Command_Send_0x35
    {
    }

    /// <summary>
    /// 0x54(設定テーブル書込み)の送信データ。writeDataをstartPosの位置からszDataバイト書き込む。
    /// </summary>
    class Command_Send_0x54
    {
        /// <summary>
        /// startPos and szData are a byte offset and a byte count within the settings table.
        /// </summary>
        public IXDAZOData ixdazoData;
        public byte[] writeData;
        public int szData;
        public int startPos;
    }

    /// <summary>
    /// 0x55(設定テーブル読込み)の送信データ
    /// </summary>
    class Command_Send_0x55
    {
        public IXDAZOData ixdazoData;
    }

    /// <summary>
    /// 0x69(時刻設定)の送信データ。diffTimeDataはUTCとの差、dstTimeDataはサマータイム(秒)。
    /// </summary>
    class Command_Send_0x69
    {
        /// <summary>
        /// Calendar fields taken from the DateTime chosen on the time-setting screen.
        /// </summary>
        public int yearData;
        public int monData;
        public int dayData;
        public int hourData;
        public int minData;
        public int secData;
        /// <summary>
        /// Hundredths of a second: CommunicateDataModel fills it with Millisecond / 10.
        /// </summary>
        public int cmsecData;
        public int diffTimeData;
        public int dstTimeData;
    }

    /// <summary>
    /// 0x21(ダウンロード)の受信データ
    /// </summary>
    class Command_Recv_0x21
    {
        /// <summary>
        /// One entry per downloaded record; the list starts empty.
        /// </summary>
        public List<OneBlockData> gDatas = new List<OneBlockData>();

        /// <summary>
        /// ダウンロードした記録1件
        /// </summary>
        public class OneBlockData
        {
            public uint serialNum { get; set; }
            public int blockNum { get; set; }
            public IXDAZOData tdData { get; set; }
            public byte[] header { get; set; }
            public byte[] data { get; set; }
            public DateTime dldate { get; set; }
        }
    }

    /// <summary>
    /// 子機情報1件(6バイト: 番号、準備完了、シリアル番号)
    /// </summary>
    struct CSlaveInfo_Data
    {
        public byte no;
        public byte ready;
        public uint serial;
    }
}
