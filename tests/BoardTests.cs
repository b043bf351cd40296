/*
 * Tests the buttons and the EEPROM IDs against a driver that keeps the board in DevFile.
 * PutOnBoard writes bytes into that file before the platform starts, so the driver reads them as
 * board state. The offsets used show one byte per pin: outputs of set 0 from 0x10000, inputs from
 * 0x10020, and the EEPROM from 0.
 */
using System;
using System.IO;
using System.Linq;
using Platform;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// Jobs 7 and 8: the buttons and the EEPROM IDs, through the stand-in driver's board file.
    /// </summary>
    public class BoardTests : PlatformTestBase
    {
        /// <summary>Where the stand-in keeps output and input levels of GPIO set 0.</summary>
        private const int OUTPUTS = 0x10000;
        /// <summary>
        /// This is 32 bytes after OUTPUTS, one per output of the board's 32.
        /// </summary>
        private const int INPUTS = 0x10020;

        private static void PutOnBoard(int offset, byte[] data)
        {
            // OpenOrCreate does not truncate, so earlier contents stay. Writing past the end
            // extends the file.
            using (FileStream file = new FileStream(DevFile, FileMode.OpenOrCreate))
            {
                file.Seek(offset, SeekOrigin.Begin);
                file.Write(data);
            }
        }

        [Fact]
        public void ButtonsDriveTheBoardByIdFromOne()
        {
            // These write levels 1 and 0 at input indexes 4 and 5, which are IDs 5 and 6 once
            // clsButton subtracts 1.
            PutOnBoard(INPUTS + 4, new byte[] { 1, 0 });
            clsPlatform platform = Start(true);
            Assert.True(platform.SetButtonOutputByID(3, 1));
            // ID 3 becomes index 2, so its level appears at OUTPUTS + 2.
            Assert.Equal(1, File.ReadAllBytes(DevFile)[OUTPUTS + 2]);
            Assert.Equal(1, platform.GetButtonInputByID(5));
            Assert.Equal(0, platform.GetButtonInputByID(6));

            // ID 0 and IDs past the board's 32 are refused by the driver: false, and 1 for inputs.
            Assert.False(platform.SetButtonOutputByID(0, 1));
            Assert.False(platform.SetButtonOutputByID(33, 1));
            // The failed read falls back to 1 inside GetButtonInputByID.
            Assert.Equal(1, platform.GetButtonInputByID(33));
            platform.Dispose();
            // CallDriver logs the caller together with the status name.
            Assert.Contains("clsButton@SetButtonOutputByID() status :FD_PARAM_OUT_OF_RANGE", LogText());
        }

        [Fact]
        public void ButtonsWithoutTheBoardAnswerFalseAndHigh()
        {
            clsPlatform platform = Start(false);
            Assert.False(platform.SetButtonOutputByID(3, 1));
            Assert.Equal(1, platform.GetButtonInputByID(5));
            platform.Dispose();
            // With false, the assertion expects the platform to create no board file.
            Assert.False(File.Exists(DevFile));
        }

        [Fact]
        public void EepromReadsGiveTheStoredIds()
        {
            // Bytes 1 to 64 make every slice distinct: the machine ID gets 1..16, the game ID
            // 17..32, and the signature 33..64, matching offsets 0x00, 0x10 and 0x20.
            byte[] eeprom = Enumerable.Range(1, 64).Select(i => (byte)i).ToArray();
            PutOnBoard(0, eeprom);
            clsPlatform platform = Start(true);
            byte[] data = null;
            Assert.True(platform.EEPROM_ReadMachineID(ref data));
            Assert.Equal(eeprom.Take(16), data);
            Assert.True(platform.EEPROM_ReadGameID(ref data));
            Assert.Equal(eeprom.Skip(16).Take(16), data);
            Assert.True(platform.EEPROM_ReadGameDomSignature(ref data));
            Assert.Equal(eeprom.Skip(32), data);
            platform.Dispose();
        }
    }
}
