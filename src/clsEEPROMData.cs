using System;

namespace Platform
{
    /// <summary>
    /// The IDs in the board's EEPROM, read and written through the native driver.
    /// </summary>
    public class clsEEPROMData : InfEEPROM
    {
        public bool ReadEEPROM(ref byte[] byteaData, ushort offset)
        {
            byte[] buffer = byteaData;
            return clsFPGA.CallDriver(() => CFPGADrvBridge.FD_ReadEEPROM16(offset, (UInt16)buffer.Length, buffer), "clsEEPROMData@ReadEEPROM()");
        }

        public bool WriteEEPROM(byte[] byteaData, ushort offset)
        {
            return clsFPGA.CallDriver(() => CFPGADrvBridge.FD_WriteEEPROM16(offset, (UInt16)byteaData.Length, byteaData), "clsEEPROMData@WriteEEPROM()");
        }

        /// <summary>
        /// Writes 0xFF over the machine ID, the game ID and the game DOM signature.
        /// </summary>
        public bool EraseStorage()
        {
            byte[] blank = new byte[clsMemoryDefine.EEPROM_MACHINE_ID_SIZE + clsMemoryDefine.EEPROM_GAME_ID_SIZE + clsMemoryDefine.EEPROM_GAME_DOM_SIGNATURE_SIZE];
            Array.Fill(blank, (byte)0xFF);
            return WriteEEPROM(blank, clsMemoryDefine.EEPROM_MACHINE_ID_OFFSET);
        }

        /// <summary>
        /// The driver holds no handle for the EEPROM: the board is closed by clsFPGA.
        /// </summary>
        public void close()
        {

        }

        public bool ReadMachineID(ref byte[] data)
        {
            data = new byte[clsMemoryDefine.EEPROM_MACHINE_ID_SIZE];
            return ReadEEPROM(ref data, clsMemoryDefine.EEPROM_MACHINE_ID_OFFSET);
        }

        public bool ReadGameID(ref byte[] data)
        {
            data = new byte[clsMemoryDefine.EEPROM_GAME_ID_SIZE];
            return ReadEEPROM(ref data, clsMemoryDefine.EEPROM_GAME_ID_OFFSET);
        }

        public bool ReadGameDomSignature(ref byte[] data)
        {
            data = new byte[clsMemoryDefine.EEPROM_GAME_DOM_SIGNATURE_SIZE];
            return ReadEEPROM(ref data, clsMemoryDefine.EEPROM_GAME_DOM_SIGNATURE_OFFSET);
        }
    }
}
