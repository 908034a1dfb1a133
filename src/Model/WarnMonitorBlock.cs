/*
 * Holds the alarm-monitoring switch as the byte stored in the file and as the flag enum shown on
 * screen. The value is set from the enum only, and CnvEnum gives its resource text.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報監視機能({0x2B00,1})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class WarnMonitorBlock : IXDAZO.Helper.MyDebugTrace
    {
        public WarnMonitorBlock()
        {

        }

        public WarnMonitorBlock(WarnMonitorBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している警報監視機能の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる警報監視機能の値</summary>
        public IXDAZO.Helper.RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// ON gives the Execute text and OFF gives NotExecute. Any other enum value, such as one
        /// set from an unexpected number, gives the Invalid text.
        /// </summary>
        public string CnvEnum()
        {
#pragma warning disable
            if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.ON)) {
                return IXDAZO.Properties.Resources.Execute;
            }
            else if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.OFF)) {
                return IXDAZO.Properties.Resources.NotExecute;
            }
            else {
                return (IXDAZO.Properties.Resources.Invalid);
            }
#pragma warning restore
        }

        /// <summary>
        /// tableData becomes the enum's value narrowed to a byte, so both properties describe the
        /// same setting before the pair is passed to TraceData. No overload here fills the pair
        /// from a raw stored byte.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecCommonFlagEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }
    }
}
