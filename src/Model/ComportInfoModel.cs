/*
 * Holds per-port data as three parallel ArrayLists, where entries at the same index describe the
 * same port.
 */
using System.Collections;

namespace IXDAZO.Model
{
    class ComportInfoModel
    {
        public ArrayList portInfoList = new ArrayList();
        public ArrayList serialInfoList = new ArrayList();
        public ArrayList kindEnumInfoList = new ArrayList();

        //コンストラクタ
        public ComportInfoModel(byte[] portInfo, uint[] serialInfo, string[] kindEnumInfo)
        {       
            // The loop count comes from portInfo. Shorter serialInfo or kindEnumInfo arrays throw
            // IndexOutOfRangeException.
            for (int i = 0; i < portInfo.Length; ++i)
            {
                portInfoList.Add(portInfo[i]);
                serialInfoList.Add(serialInfo[i]);
                kindEnumInfoList.Add(kindEnumInfo[i]);
            }
        }
    }
}
