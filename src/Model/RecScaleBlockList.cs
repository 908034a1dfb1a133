/*
 * Holds the scale settings for each channel. OneRecScaleBlockList groups one channel's slope,
 * offset and change-flag blocks with an int named efNumber. RecScaleBlockList keeps one such group
 * per channel in an array sized from the ChCount setting. RecScaleBlockList's default constructor
 * fills every slot with empty blocks, and its copy constructor rebuilds each slot from the source
 * so no block object is shared.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/ｽｹｰﾙ({0x2E01-0x2E03})の値のｱｸｾﾂを提供する
    /// </summary>
    public class OneRecScaleBlockList
    {
        public RecScaleSlopeBlock recScaleSlopeBlock;

        public RecScaleOffsetBlock recScaleOffsetBlock;

        /// <summary>
        /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/ｽｹｰﾙの単位項目({0x2E05,8,1})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
        /// </summary>
        public RecScaleChangeFlagBlock recScaleChangeFlagBlock;

        /// <summary>
        /// Copied by value in both copy paths and otherwise left at its default of 0 by the code
        /// here.
        /// </summary>
        public int efNumber;

        /// <summary>
        /// Leaves all three block fields null. RecScaleBlockList assigns them right after creating
        /// each instance.
        /// </summary>
        public OneRecScaleBlockList()
        {

        }

        /// <summary>
        /// Rebuilds each block through its own copy constructor, so all three of d's blocks must be
        /// non-null or a NullReferenceException is thrown.
        /// </summary>
        public OneRecScaleBlockList(OneRecScaleBlockList d)
        {
            this.recScaleSlopeBlock = new RecScaleSlopeBlock(d.recScaleSlopeBlock);
            this.recScaleOffsetBlock = new RecScaleOffsetBlock(d.recScaleOffsetBlock);
            this.recScaleChangeFlagBlock = new RecScaleChangeFlagBlock(d.recScaleChangeFlagBlock);
            this.efNumber = d.efNumber;
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/ｽｹｰﾙ({0x2E01-0x2E03})の値のｱｸｾﾂを提供する
    /// </summary>
    public class RecScaleBlockList
    {
        public OneRecScaleBlockList[] array = new OneRecScaleBlockList[IXDAZO.Properties.Settings.Default.ChCount];

        /// <summary>
        /// d must have at least ChCount filled entries.
        /// </summary>
        public RecScaleBlockList(RecScaleBlockList d)
        {
            for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++) {
                // Each slot is built from its parts rather than through the OneRecScaleBlockList
                // copy constructor, with the same result: value copies of d's three blocks plus
                // efNumber.
                this.array[i] = new OneRecScaleBlockList();
                this.array[i].recScaleSlopeBlock = new RecScaleSlopeBlock(d.array[i].recScaleSlopeBlock);
                this.array[i].recScaleOffsetBlock = new RecScaleOffsetBlock(d.array[i].recScaleOffsetBlock);
                this.array[i].recScaleChangeFlagBlock = new RecScaleChangeFlagBlock(d.array[i].recScaleChangeFlagBlock);
                this.array[i].efNumber = d.array[i].efNumber;
            }
        }

        /// <summary>
        /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/ｽｹｰﾙ({0x2E01-0x2E03})の値のｱｸｾﾂを提供する
        /// </summary>
        public RecScaleBlockList()
        {
            // Every channel slot gets three new empty blocks, so array[i] and its blocks are
            // non-null for each index below ChCount.
            for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++) {
                this.array[i] = new OneRecScaleBlockList();
                this.array[i].recScaleSlopeBlock = new RecScaleSlopeBlock();
                this.array[i].recScaleOffsetBlock = new RecScaleOffsetBlock();
                this.array[i].recScaleChangeFlagBlock = new RecScaleChangeFlagBlock();
            }
        }
    }
}
