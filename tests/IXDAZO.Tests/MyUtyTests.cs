/*
 * Pins MyUty's conversions between time strings, units and milliseconds, its scale-string and
 * equation formatting, MyCommonUty.CutDecimalPoint, and the single-instance check.
 */
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Helper.SingleInstanceApp;
using IXDAZO.Model;
using IXDAZO.Properties;
using Xunit;

namespace IXDAZO.Tests
{
    /// <summary>
    /// MyUty's time units, limits and scale strings, and the single-instance check.
    /// </summary>
    public class MyUtyTests
    {
        [Fact]
        public void TimeIsConvertedToMillisecondsByItsUnit()
        {
            // 2 minutes is 2 × 60000 = 120000 ms and 2 hours is 7200000 ms. Text that is not a
            // number gives 0 instead of throwing.
            Assert.Equal(120000u, MyUty.RetMiliSecTime("2", Resources.TimeMin));
            Assert.Equal(7200000u, MyUty.RetMiliSecTime("2", Resources.TimeHourEN));
            Assert.Equal(0u, MyUty.RetMiliSecTime("two", Resources.TimeSec));
        }

        [Fact]
        public void JudgeTimeIsLimitedToTheMaximumInEveryUnit()
        {
            // The limit is inclusive: max passes and max + 1 fails in seconds, and 0 fails too. In
            // milliseconds, max × 1000 + 1 fails, so the same limit holds in every unit.
            int max = Settings.Default.MaxWarnJudgeTime;
            Assert.False(MyUty.IsJudgeTimeLimit(0, Resources.TimeSec));
            Assert.True(MyUty.IsJudgeTimeLimit((uint)max, Resources.TimeSec));
            Assert.False(MyUty.IsJudgeTimeLimit((uint)max + 1, Resources.TimeSec));
            Assert.False(MyUty.IsJudgeTimeLimit((uint)max * 1000 + 1, Resources.TimeMiliSec));
        }

        [Fact]
        public void StoredTimeIsShownInTheLargestExactUnit()
        {
            uint time = 7200;
            string unit;
            // 7200 s is exactly 2 hours and is shown that way. 90 s is not a whole number of
            // minutes, so it stays in seconds. With the first argument true, 1500 stays in
            // milliseconds.
            MyUty.RetInitAdjustTimeInfo(false, ref time, out unit);
            Assert.Equal(2u, time);
            Assert.Equal(Resources.TimeHour, unit);

            time = 90;
            MyUty.RetInitAdjustTimeInfo(false, ref time, out unit);
            Assert.Equal(90u, time);
            Assert.Equal(Resources.TimeSec, unit);

            time = 1500;
            MyUty.RetInitAdjustTimeInfo(true, ref time, out unit);
            Assert.Equal(1500u, time);
            Assert.Equal(Resources.TimeMiliSec, unit);
        }

        [Fact]
        public void ChangingTheUnitConvertsTheValueAndFlagsALossyOne()
        {
            string converted;
            // The return value is true when the conversion loses something. 2 min to 120 s is
            // exact, while 90 s to 1 min drops 30 s. Text that is not a number also returns true.
            Assert.False(MyUty.SetChangedUnitStr(Resources.TimeMin, Resources.TimeSec, "2", out converted));
            Assert.Equal("120", converted);
            Assert.True(MyUty.SetChangedUnitStr(Resources.TimeSec, Resources.TimeMin, "90", out converted));
            Assert.Equal("1", converted);
            Assert.True(MyUty.SetChangedUnitStr(Resources.TimeSec, Resources.TimeMin, "x", out converted));

            uint result = 0;
            // IsAdjustTimeUnit returns false on success with the result in ms, here 5 min =
            // 300000. It returns true for a negative value.
            Assert.False(MyUty.IsAdjustTimeUnit("5", Resources.TimeMin, ref result));
            Assert.Equal(300000u, result);
            Assert.True(MyUty.IsAdjustTimeUnit("-5", Resources.TimeMin, ref result));
        }

        [Fact]
        public void ScaleStringsKeepTheSignificantDigits()
        {
            // 2.123456 keeps five significant digits, rounding to 2.1235. Text that is not a
            // number comes back unchanged.
            Assert.Equal("2.1235", MyUty.AdjustScaleString("2.123456", 5));
            Assert.Equal("abc", MyUty.AdjustScaleString("abc", 5));
            // CutDecimalPoint keeps three decimals by cutting, not rounding: .6789 becomes .678.
            Assert.Equal("12345.678", MyCommonUty.CutDecimalPoint("12345.6789"));
            Assert.Equal("0.5", MyUty.MyDoubleToString(0.5, 5));

            RecCommonFlagEnum flag = RecCommonFlagEnum.ON;
            // A valid slope and offset build the equation text and leave the flag ON. An offset
            // that is not a number gives Error_EquationString and switches the flag OFF.
            Assert.Equal("y = 2x - 1", MyUty.RetEquationString("2", "-1", ref flag));
            Assert.Equal(RecCommonFlagEnum.ON, flag);
            Assert.Equal(Resources.Error_EquationString, MyUty.RetEquationString("2", "one", ref flag));
            Assert.Equal(RecCommonFlagEnum.OFF, flag);
        }

        [Fact]
        public void OnlyTheFirstInstanceHoldsTheLock()
        {
            // Within one process the first call takes the lock and the second finds it held, so
            // the order of these two calls matters.
            Assert.True(Helper.SingleInstanceApp.Helper.IsFirstInstance());
            Assert.False(Helper.SingleInstanceApp.Helper.IsFirstInstance());
        }
    }
}
