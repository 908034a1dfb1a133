using IXDAZO.Helper;

namespace IXDAZO.Model
{
    /// <summary>
    /// 通信先の情報。ComFuncと保存リストが同じインスタンスを共有して書き換えるのでクラスにしている。
    /// </summary>
    class ComDataInfo
    {
        /// <summary>COMポート番号。0以下は未接続。</summary>
        public int comNum = -1;
        /// <summary>本機のシリアル番号</summary>
        public uint serialNum;
        /// <summary>子機番号。0は親機。</summary>
        public int slaveNum;
        /// <summary>機種</summary>
        public MCR4VKindEnum mcrkind = MCR4VKindEnum.NoKind;
    }
}
