/*
 * Holds the unit-text settings for every channel, pairing one UnitItemFileBlock with one
 * UnitItemLCDBlock per channel. UnitItemList allocates ChCount entries and fills each one, either
 * with fresh blocks or by copying a source list entry by entry. A copied list therefore owns new
 * block objects rather than sharing the source's. Each block stores the same value in both
 * tableData and dispData, and unlike the other setting blocks its setter makes no TraceData call.
 */
using IXDAZO.Helper;

namespace IXDAZO.Model
{
    /// <summary>
    /// 単位文字構造体
    /// </summary>
    public class OneUnitItemList
    {
        public UnitItemFileBlock unitItemFileBlock;	// ミューマニで使用する単位文字の「テーブルデータ」とmmデータフォーマットで編集する編集の「テーブル文字」
        public UnitItemLCDBlock unitItemLCDBlock;   // LCD調整で使用する単位の「テーブルデータ」とmmデータフォーマットで編集する編集の「テーブル文字」

        /// <summary>
        /// 単位文字クラスのコンストラクタ
        /// </summary>
        public OneUnitItemList()
        {
            // Both blocks are created together, so neither field is null after construction.
            unitItemFileBlock = new UnitItemFileBlock();
            unitItemLCDBlock = new UnitItemLCDBlock();
        }

        /// <summary>
        /// 単位文字クラスのコンストラクタ
        /// </summary>
        /// <param name="source">単位文字</param>
        public OneUnitItemList(OneUnitItemList source)
        {
            // Builds new block objects from the source's blocks, so later setter calls on the copy
            // do not change the source's blocks.
            unitItemFileBlock = new UnitItemFileBlock(source.unitItemFileBlock);
            unitItemLCDBlock = new UnitItemLCDBlock(source.unitItemLCDBlock);
        }
    }

    /// <summary>
    /// 単位文字配列構造体
    /// </summary>
    public class UnitItemList
    {
        public OneUnitItemList[] array;

        /// <summary>
        /// 単位文字配列クラスのコンストラクタ
        /// </summary>
        public UnitItemList()
        {
            InitMemberData();
        }

        /// <summary>
        /// 単位文字配列クラスのコンストラクタ
        /// </summary>
        /// <param name="source">単位文字配列</param>
        public UnitItemList(UnitItemList source)
        {
            // source must be non-null and hold at least ChCount entries, since every index up to
            // the setting is read from it.
            InitMemberData(source);
        }

        #region メンバ変数の初期化
        /// <summary>
        /// メンバ変数の初期化
        /// </summary>
        private void InitMemberData(UnitItemList source)
        {
            // The length comes from the current ChCount setting, not from the source's array
            // length.
            array = new OneUnitItemList[Properties.Settings.Default.ChCount];
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
                array[i] = new OneUnitItemList(source.array[i]);
        }

        /// <summary>
        /// メンバ変数の初期化
        /// </summary>
        private void InitMemberData()
        {
            array = new OneUnitItemList[Properties.Settings.Default.ChCount];
            // Each channel gets its own pair of fresh blocks with unset properties.
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
                array[i] = new OneUnitItemList();
        }
        #endregion
    }

    /// <summary>
    /// ミューマニで使用する単位文字構造体
    /// </summary>
    public class UnitItemFileBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        ///ミューマニで使用する単位文字クラスのコンストラクタ
        /// </summary>
        public UnitItemFileBlock()
        {

        }

        /// <summary>
        ///ミューマニで使用する単位文字クラスのコンストラクタ
        /// </summary>
        /// <param name="d">ミューマニで使用する単位文字</param>
        public UnitItemFileBlock(UnitItemFileBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public UnitItemString tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public UnitItemString dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        ///ミューマニで使用する単位文字入力
        /// </summary>
        /// <param name="s">単位文字列挙型</param>
        public void SetCnvData(UnitItemString s)
        {
            // Table and display values are always the same here, with no conversion step.
            tableData = s;
            dispData = s;
        }
        #endregion
    }

    /// <summary>
    /// LCD調整で使用する単位文字構造体
    /// </summary>
    public class UnitItemLCDBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        ///LCD調整で使用する単位文字クラスのコンストラクタ
        /// </summary>
        public UnitItemLCDBlock()
        {

        }

        /// <summary>
        ///LCD調整で使用する単位文字クラスのコンストラクタ
        /// </summary>
        /// <param name="d">LCD調整で使用する単位文字</param>
        public UnitItemLCDBlock(UnitItemLCDBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public UnitItemTables tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public UnitItemTables dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        ///LCD調整で使用する単位文字入力
        /// </summary>
        /// <param name="s">単位文字列挙型</param>
        public void SetCnvData(UnitItemTables s)
        {
            // As with the file block, both properties take the given value unchanged.
            tableData = s;
            dispData = s;
        }
        #endregion
    }
}
