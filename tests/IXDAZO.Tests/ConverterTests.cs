/*
 * xUnit facts that fix how the Helper converters turn device values into display text and back,
 * and how MyCommonUty converts to and from seconds-since-1970 stamps.
 */
using System;
using IXDAZO.Helper;
using IXDAZO.Properties;
using Xunit;

namespace IXDAZO.Tests
{
    /// <summary>
    /// The Helper *Def converters and MyCommonUty time conversions that the settings and
    /// download jobs rest on.
    /// </summary>
    public class ConverterTests
    {
        [Fact]
        public void DeviceInformationIsShownInItsOwnFormat()
        {
            Assert.Equal("1.23", FirmVersionDef.RetCnvData(0x0123));
            Assert.Equal("12.05", FirmVersionDef.RetCnvData(0x1205));
            Assert.Equal("1A2B", SerialNumberDef.RetCnvData(0x1A2B));
        }

        [Fact]
        public void IntervalTextAndMillisecondsConvertBothWays()
        {
            Assert.Equal("1 sec.", RecIntervalDef.RetCnvData(1000));
            Assert.Equal(60000, RecIntervalDef.RetCnvData("1 min."));
            // 1234 ms is expected to display the same as 1000 ms, so the text form does not show
            // every stored value exactly.
            Assert.Equal("1 sec.", RecIntervalDef.RetCnvData(1234));
        }

        [Fact]
        public void LimitsAndTriggerLevelAreStoredInMicrovolts()
        {
            Assert.Equal(1500000, RecCommonLimitDef.RetCnvData("1.5"));
            Assert.Equal(-1234567, RecCommonLimitDef.RetCnvData("-1.234567"));
            Assert.Equal("1.500", RecCommonLimitDef.RetCnvData(1500000));
            // Non-numeric text converts to 0 rather than throwing.
            Assert.Equal(0, RecCommonLimitDef.RetCnvData("abc"));
            // The second argument picks the scale: in these cases 1 multiplies by 1000, 2 by
            // 1,000,000, and 0 leaves the number as typed.
            Assert.Equal(1500, RecEndTrigger_VoltLevelDef.RetCnvData("1.5", 1));
            Assert.Equal(1500000, RecEndTrigger_VoltLevelDef.RetCnvData("1.5", 2));
            Assert.Equal(15, RecEndTrigger_VoltLevelDef.RetCnvData("15", 0));
            // Expects exactly 1005. Because 1.005 has no exact binary double, a conversion that
            // simply truncates 1.005 * 1000 would give 1004.
            Assert.Equal(1005, RecEndTrigger_VoltLevelDef.RetCnvData("1.005", 1));
        }

        [Fact]
        public void ChannelNameFillsTheFixedLengthField()
        {
            byte[] name = RecChNameDef.RetCnvData("Inlet");
            Assert.Equal(Settings.Default.MaxChNameLen, name.Length);
            // The five letters of "Inlet" fill indexes 0 to 4 and the rest stays zero, while a
            // 40-character name still gives exactly MaxChNameLen bytes.
            Assert.Equal((byte)'t', name[4]);
            Assert.Equal(0, name[5]);
            Assert.Equal(Settings.Default.MaxChNameLen, RecChNameDef.RetCnvData(new string('x', 40)).Length);
        }

        [Fact]
        public void JudgeTimeUnitsMapToTheirCodes()
        {
            Assert.Equal(WarnJudgeTimeUnitDef.TimeMin_b, WarnJudgeTimeUnitDef.RetCnvData(Resources.TimeMin));
            Assert.Equal(WarnJudgeTimeUnitDef.TimeHour_b, WarnJudgeTimeUnitDef.RetCnvData(Resources.TimeHourEN));
            // Text that matches no unit falls back to the seconds code.
            Assert.Equal(WarnJudgeTimeUnitDef.TimeSec_b, WarnJudgeTimeUnitDef.RetCnvData("unknown"));
            Assert.Equal(Resources.TimeMiliSec, WarnJudgeTimeUnitDef.RetCnvData(WarnJudgeTimeUnitDef.TimeMiliSec_b));
        }

        [Fact]
        public void StampsAreSecondsSince1970()
        {
            Assert.Equal(86400u, MyCommonUty.ChgDateTimeToSR(new DateTime(1970, 1, 2)));
            // Times before 1970 are clamped to 0.
            Assert.Equal(0u, MyCommonUty.ChgDateTimeToSR(new DateTime(1960, 1, 1)));
            // 86400 seconds is one day after 1970, and the added 3600 moves the expected result
            // one hour later.
            Assert.Equal(new DateTime(1970, 1, 2, 1, 0, 0), MyCommonUty.ChgTimeSRToDateTime(86400, 3600, 0));
        }

        [Fact]
        public void StartTimeWithoutAStampShowsInvalidData()
        {
            // A stamp of 0 is shown as invalid data instead of a time.
            Assert.Equal(Resources.Invalid_Data_String, RecStartTimeDef.RetCnvData(0));
        }
    }
}
