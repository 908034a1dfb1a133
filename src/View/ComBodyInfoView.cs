/*
 * Integer codes for the kinds of body-information communication, grouped in a nested static class
 * so callers can write ComBodyEditTypeEnum.MAIN.
 */
namespace IXDAZO.View
{
    /// <summary>
    /// 本体情報の通信の種類。AllBodyInfoViewModel.ComFlagIDと比べる。
    /// </summary>
    static class ComBodyInfoView
    {
        public static class ComBodyEditTypeEnum
        {
            /// <summary>COMポートの自動検索</summary>
            public const int CHILD = 1;
            /// <summary>本体情報の読込み(完了メッセージあり)</summary>
            public const int MAIN = 2;
            /// <summary>本体情報の読込み(完了メッセージなし)</summary>
            public const int BATCH = 3;
        }
    }
}
