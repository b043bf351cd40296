/*
 * Tests the records, coin and function settings through clsPlatform without the board. Each test
 * gets a fresh storage file from the base class. Times are compared to the minute with TimeOf, and
 * either the minute before or the one after the start is accepted, since a start can cross a
 * minute boundary. The restart tests dispose, then start again on the same file to show values
 * persist.
 */
using System;
using System.IO;
using Platform;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// Jobs 1 to 4: the records, coin and function settings through clsPlatform.
    /// </summary>
    public class SettingsTests : PlatformTestBase
    {
        private static udsTime TimeOf(DateTime time)
        {
            // The year and seconds are dropped because udsTime holds neither. Each part fits in a
            // byte.
            return new udsTime((byte)time.Month, (byte)time.Day, (byte)time.Hour, (byte)time.Minute);
        }

        [Fact]
        public void FirstStartResetsSettingsAndStampsBothTimes()
        {
            DateTime before = DateTime.Now;
            clsPlatform platform = Start(false);
            DateTime after = DateTime.Now;

            infRecordsSetting records = platform.GetRecordsSetting();
            Assert.Contains(records.LastInitMachineTime, new[] { TimeOf(before), TimeOf(after) });
            // A first start stamps both times with the same minute.
            Assert.Equal(records.LastInitMachineTime, records.LastMachinePowerOnTime);
            // The default struct has every field at 0.
            Assert.Equal(new udsCoinSetting(), platform.GetCoinSetting());
            Assert.Equal(new udsFunctionSetting(), platform.GetFunctionSetting());
            platform.Dispose();
        }

        [Fact]
        public void LaterStartKeepsInitTimeAndStampsPowerOnTime()
        {
            // This start and Dispose leave a storage file behind, so the next Start is not a first
            // one.
            Start(false).Dispose();
            // Both stored times are set back to 1/1 00:00; only the power-on time is stamped anew.
            udsRecordsSetting old = new udsRecordsSetting();
            old.LastInitMachineTime = new udsTime(1, 1, 0, 0);
            old.LastMachinePowerOnTime = new udsTime(1, 1, 0, 0);
            // OpenWrite does not truncate. Only the record bytes at 0x100 change, and the rest of
            // the file stays as stored.
            using (FileStream file = File.OpenWrite(SystemDef.STORAGE_FILE_PATH))
            {
                file.Seek(clsMemoryDefine.RECORDS_SETTING_OFFSET, SeekOrigin.Begin);
                // This is the same packing clsDataModel.WriteSetting uses, so the platform reads
                // these values back.
                file.Write(ObjectTrans.StructToByte(old));
            }

            DateTime before = DateTime.Now;
            clsPlatform platform = Start(false);
            DateTime after = DateTime.Now;
            infRecordsSetting records = platform.GetRecordsSetting();
            // The init time stays exactly as written.
            Assert.Equal(new udsTime(1, 1, 0, 0), records.LastInitMachineTime);
            Assert.Contains(records.LastMachinePowerOnTime, new[] { TimeOf(before), TimeOf(after) });
            platform.Dispose();
        }

        [Fact]
        public void CoinSettingIsSavedAndReadBackAfterRestart()
        {
            clsPlatform platform = Start(false);
            infCoinSetting coin = platform.GetCoinSetting();
            coin.CoinWay2 = 5;
            coin.TicketAcceptor3 = 7;
            Assert.True(platform.SetCoinSetting(coin));
            platform.Dispose();

            platform = Start(false);
            Assert.Equal(5, platform.GetCoinSetting().CoinWay2);
            Assert.Equal(7, platform.GetCoinSetting().TicketAcceptor3);
            // The untouched field stays at 0 from the reset.
            Assert.Equal(0, platform.GetCoinSetting().CoinWay1);
            platform.Dispose();
        }

        [Fact]
        public void FunctionSettingKeepsSixtyFourBitLimitsAfterRestart()
        {
            clsPlatform platform = Start(false);
            infFunctionSetting function = platform.GetFunctionSetting();
            // (1 << 33) + 5 is 8589934597, which needs more than 32 bits. UInt64.MaxValue below
            // checks all 8 bytes.
            function.MaxCentLimit = (1UL << 33) + 5;
            function.MaxDoubleUpCentLimit = UInt64.MaxValue;
            function.Denomination = 25;
            Assert.True(platform.SetFunctionSetting(function));
            platform.Dispose();

            platform = Start(false);
            Assert.Equal((1UL << 33) + 5, platform.GetFunctionSetting().MaxCentLimit);
            Assert.Equal(UInt64.MaxValue, platform.GetFunctionSetting().MaxDoubleUpCentLimit);
            Assert.Equal(25, platform.GetFunctionSetting().Denomination);
            platform.Dispose();
        }
    }
}
