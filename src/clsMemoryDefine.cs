using System;

namespace Platform
{
    /// <summary>
    /// Layout of the storage file, and of the IDs in the board's EEPROM.
    /// </summary>
    public static class clsMemoryDefine
    {
        #region Storage

        public const UInt32 MEMORY_CLEAR_FLAG_OFFSET = 0x0000;
        public const int MEMORY_CLEAR_FLAG_SIZE = 4;

        public const UInt32 RECORDS_SETTING_OFFSET = 0x0100;
        public const UInt32 COIN_SETTING_OFFSET = 0x0200;
        public const UInt32 FUNCTION_SETTING_OFFSET = 0x0300;

        public const UInt32 GAME_DATA_OFFSET = 0x1000;
        public const UInt32 GAME_DATA_SIZE = 0x10000;

        /// <summary>
        /// True when the storage address lies inside the game data area.
        /// </summary>
        public static Boolean IsGameDataRang(UInt32 address)
        {
            return address >= GAME_DATA_OFFSET && address < GAME_DATA_OFFSET + GAME_DATA_SIZE;
        }

        #endregion

        #region EEPROM

        public const UInt16 EEPROM_MACHINE_ID_OFFSET = 0x00;
        public const int EEPROM_MACHINE_ID_SIZE = 16;
        public const UInt16 EEPROM_GAME_ID_OFFSET = 0x10;
        public const int EEPROM_GAME_ID_SIZE = 16;
        public const UInt16 EEPROM_GAME_DOM_SIGNATURE_OFFSET = 0x20;
        public const int EEPROM_GAME_DOM_SIGNATURE_SIZE = 32;

        #endregion
    }
}
