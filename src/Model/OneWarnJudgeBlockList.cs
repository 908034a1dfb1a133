/*
 * Groups the alarm-judgement values that an MCR file holds for each channel: the judgement period
 * and its time unit, the lower and upper limit values and flags, the combined limit flag, and the
 * two warning-start times. OneWarnJudgeBlockList holds one channel's set of nine block objects.
 * WarnJudgeBlockList keeps one such set per channel in an array whose length is read from the
 * ChCount setting when the list is created. Both classes have a default constructor that fills
 * every slot with new empty blocks. Both also have a copy constructor that allocates new block
 * objects instead of sharing the source's references.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定({0x2D01-0x2DFF})の同一ﾁｬﾈﾙﾌﾞﾛｯｸに属す値のｱｸｾﾂを提供する
    /// </summary>
    public class OneWarnJudgeBlockList
    {
        public RecWarnJudgeSpanBlock recWarnJudgeSpanBlock;

        public WarnJudgeTimeUnitBlock warnJudgeTimeUnitBlock;

        public RecLLimitBlock recLLimitBlock;
        public RecLLimitFlagBlock recLLimitFlagBlock;
        public RecULimitBlock recULimitBlock;
        public RecULimitFlagBlock recULimitFlagBlock;
        public RecALLLimitFlagBlock recALLLimitFlagBlock;

        public LLimitWarnStartTimeBlock recLLimitWarnStartTimeBlock;
        public ULimitWarnStartTimeBlock recULimitWarnStartTimeBlock;

        /// <summary>
        /// Creates one empty instance of each of the nine block types, so no field is null after
        /// construction and callers can assign values without checking first.
        /// </summary>
        public OneWarnJudgeBlockList()
        {
            this.recWarnJudgeSpanBlock = new RecWarnJudgeSpanBlock();
            this.warnJudgeTimeUnitBlock = new WarnJudgeTimeUnitBlock();
            this.recLLimitFlagBlock = new RecLLimitFlagBlock();
            this.recLLimitBlock = new RecLLimitBlock();
            this.recULimitFlagBlock = new RecULimitFlagBlock();
            this.recULimitBlock = new RecULimitBlock();
            this.recALLLimitFlagBlock = new RecALLLimitFlagBlock();
            this.recULimitWarnStartTimeBlock = new ULimitWarnStartTimeBlock();
            this.recLLimitWarnStartTimeBlock = new LLimitWarnStartTimeBlock();
        }

        /// <summary>
        /// The seven judgement and limit blocks are built through their own copy constructors from
        /// d's blocks, so later edits to the copy leave d unchanged. d and each of those seven
        /// blocks must be non-null, or a NullReferenceException is thrown.
        /// </summary>
        public OneWarnJudgeBlockList(OneWarnJudgeBlockList d)
        {
            this.recWarnJudgeSpanBlock = new RecWarnJudgeSpanBlock(d.recWarnJudgeSpanBlock);
            this.warnJudgeTimeUnitBlock = new WarnJudgeTimeUnitBlock(d.warnJudgeTimeUnitBlock);
            this.recLLimitBlock = new RecLLimitBlock(d.recLLimitBlock);
            this.recLLimitFlagBlock = new RecLLimitFlagBlock(d.recLLimitFlagBlock);
            this.recULimitBlock = new RecULimitBlock(d.recULimitBlock);
            this.recULimitFlagBlock = new RecULimitFlagBlock(d.recULimitFlagBlock);
            this.recALLLimitFlagBlock = new RecALLLimitFlagBlock(d.recALLLimitFlagBlock);
            this.recULimitWarnStartTimeBlock = new ULimitWarnStartTimeBlock();
            this.recLLimitWarnStartTimeBlock = new LLimitWarnStartTimeBlock();
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定({0x2D01-0x2DFF})の値のｱｸｾﾂを提供する
    /// </summary>
    public class WarnJudgeBlockList
    {
        /// <summary>
        /// Index i is the channel slot; for example, with ChCount 8 the channels occupy array[0] to
        /// array[7], and the length stays fixed after construction.
        /// </summary>
        public OneWarnJudgeBlockList[] array = new OneWarnJudgeBlockList[IXDAZO.Properties.Settings.Default.ChCount];

        public WarnJudgeBlockList()
        {
            // Each slot gets a new OneWarnJudgeBlockList, and then its seven judgement and limit
            // blocks are assigned new empty instances. The two warning-start-time blocks keep the
            // ones the OneWarnJudgeBlockList constructor created.
            for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++) {
                this.array[i] = new OneWarnJudgeBlockList();
                this.array[i].recWarnJudgeSpanBlock = new RecWarnJudgeSpanBlock();
                this.array[i].recLLimitBlock = new RecLLimitBlock();
                this.array[i].recLLimitFlagBlock = new RecLLimitFlagBlock();
                this.array[i].recULimitBlock = new RecULimitBlock();
                this.array[i].recULimitFlagBlock = new RecULimitFlagBlock();
                this.array[i].warnJudgeTimeUnitBlock = new WarnJudgeTimeUnitBlock();
                this.array[i].recALLLimitFlagBlock = new RecALLLimitFlagBlock();
            }
        }

        /// <summary>
        /// Rebuilds every channel slot from d.array[i], so the new list shares no block object with
        /// d. d.array must hold at least ChCount non-null entries, or an IndexOutOfRangeException
        /// or NullReferenceException is thrown.
        /// </summary>
        public WarnJudgeBlockList(WarnJudgeBlockList d)
        {
            for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++) {
                this.array[i] = new OneWarnJudgeBlockList(d.array[i]);
                // Each of these seven blocks is copied again straight from d's block, replacing
                // the one just made, so the end result for each is a value copy of d's block.
                this.array[i].recWarnJudgeSpanBlock = new RecWarnJudgeSpanBlock(d.array[i].recWarnJudgeSpanBlock);
                this.array[i].recLLimitBlock = new RecLLimitBlock(d.array[i].recLLimitBlock);
                this.array[i].recLLimitFlagBlock = new RecLLimitFlagBlock(d.array[i].recLLimitFlagBlock);
                this.array[i].recULimitBlock = new RecULimitBlock(d.array[i].recULimitBlock);
                this.array[i].recULimitFlagBlock = new RecULimitFlagBlock(d.array[i].recULimitFlagBlock);
                this.array[i].warnJudgeTimeUnitBlock = new WarnJudgeTimeUnitBlock(d.array[i].warnJudgeTimeUnitBlock);
                this.array[i].recALLLimitFlagBlock = new RecALLLimitFlagBlock(d.array[i].recALLLimitFlagBlock);
            }
        }
    }
}
