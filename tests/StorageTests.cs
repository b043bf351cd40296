/*
 * Tests the storage side of clsPlatform through the base class's Start helper. Each test starts a
 * platform, checks results, then disposes it so that a later start can open the same storage file
 * again. The cases cover the clear flag on the first start against a later one, game data kept
 * across a restart, offsets at and past the end of the area, erasing, calls before init and after
 * Dispose, and a path that cannot be opened. Log text is checked for the expected messages.
 */
using System;
using System.IO;
using Platform;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// Jobs 1, 5, 6 and 9: start, game data, the storage file, shut down and guard.
    /// </summary>
    public class StorageTests : PlatformTestBase
    {
        [Fact]
        public void FirstStartClearsMemoryAndLaterStartDoesNot()
        {
            // Expects the clear flag on the first start; Dispose comes before the second Start,
            // because both platforms use the same file.
            clsPlatform first = Start(false);
            Assert.True(first.IsSramClear());
            first.Dispose();

            clsPlatform second = Start(false);
            Assert.False(second.IsSramClear());
            second.Dispose();
        }

        [Fact]
        public void GameDataIsKeptAcrossRestartAndOutsideOffsetsFail()
        {
            clsPlatform platform = Start(false);
            Assert.True(platform.WriteGameData(16, new byte[] { 1, 2, 3 }));
            platform.Dispose();

            // A new platform reads back the bytes written before Dispose, so the data must have
            // reached the file.
            platform = Start(false);
            byte[] data = new byte[3];
            Assert.True(platform.ReadGameData(16, ref data));
            Assert.Equal(new byte[] { 1, 2, 3 }, data);

            // The area is 64 KiB: its last byte is inside, the next one is not.
            Assert.True(platform.WriteGameData(clsMemoryDefine.GAME_DATA_SIZE - 1, new byte[] { 9 }));
            // Offset GAME_DATA_SIZE is one past the end, so the write is refused and logged;
            // UInt32.MaxValue checks the read side the same way.
            Assert.False(platform.WriteGameData(clsMemoryDefine.GAME_DATA_SIZE, new byte[] { 9 }));
            Assert.False(platform.ReadGameData(UInt32.MaxValue, ref data));
            platform.Dispose();
            Assert.Contains("clsPlatform@WriteGameData() is not GameDataRang", LogText());
            Assert.Contains("clsPlatform@ReadGameData() is not GameDataRang", LogText());
        }

        [Fact]
        public void EraseStorageEmptiesTheFileAndTheNextStartClearsAgain()
        {
            clsPlatform platform = Start(false);
            Assert.Equal(SystemDef.STORAGE_FILE_PATH, platform.GetFilePath());
            // Erasing leaves a zero-length file, and the next start then reports the memory as
            // cleared again.
            Assert.True(platform.EraseStorage("x"));
            Assert.Equal(0, new FileInfo(SystemDef.STORAGE_FILE_PATH).Length);
            platform.Dispose();

            platform = Start(false);
            Assert.True(platform.IsSramClear());
            platform.Dispose();
        }

        [Fact]
        public void AccessorsFailBeforeInitAndAfterDispose()
        {
            // Built with true and not yet initialised, so every accessor must refuse.
            clsPlatform platform = new clsPlatform(true);
            AssertDisabled(platform);
            Assert.True(platform.init());
            platform.Dispose();
            // The storage is closed: nothing holds the file any more.
            new FileStream(SystemDef.STORAGE_FILE_PATH, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            AssertDisabled(platform);
            Assert.Contains("clsPlatform@ReadGameData() not enable this module", LogText());
        }

        /// <summary>
        /// While the module is off, each getter returns null and each setter or reader returns
        /// false, and GetButtonInputByID returns 1.
        /// </summary>
        private static void AssertDisabled(clsPlatform platform)
        {
            byte[] data = new byte[1];
            Assert.Null(platform.GetCoinSetting());
            Assert.Null(platform.GetFunctionSetting());
            Assert.Null(platform.GetRecordsSetting());
            Assert.Null(platform.GetFilePath());
            Assert.False(platform.SetCoinSetting(new udsCoinSetting()));
            Assert.False(platform.WriteGameData(0, data));
            Assert.False(platform.ReadGameData(0, ref data));
            Assert.False(platform.EraseStorage("x"));
            Assert.False(platform.EEPROM_ReadMachineID(ref data));
            Assert.False(platform.SetButtonOutputByID(1, 1));
            Assert.Equal(1, platform.GetButtonInputByID(1));
            Assert.Contains("not enable this module", LogText());
        }

        [Fact]
        public void StorageThatCannotBeOpenedFailsInitAndIsLogged()
        {
            // Points into a subfolder named missing under Folder, which the test never creates;
            // opening throws inside clsBinaryIO, init returns false and the platform stays
            // disabled.
            SystemDef.STORAGE_FILE_PATH = Path.Combine(Folder, "missing", "storage.dat");
            clsPlatform platform = new clsPlatform(false);
            Assert.False(platform.init());
            Assert.False(platform.SetCoinSetting(new udsCoinSetting()));
            platform.Dispose();
            Assert.Contains("clsBinaryIO@start() exception", LogText());
            Assert.Contains("clsPlatform@~init()  m_Controller.start() fail", LogText());
        }
    }
}
