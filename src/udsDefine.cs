/*
 * Defines the value types for the three stored settings and the times stamped into the records.
 * ObjectTransTests show that ObjectTrans packs fields in order at fixed positions. Adding,
 * removing, reordering or retyping a member therefore shifts the bytes an existing storage file
 * reads back. Each struct has to fit in the 0x100 bytes between its offset and the next area.
 */
using System;

namespace Platform
{
    /// <summary>
    /// A time kept as month, day, hour and minute, with no year and no seconds.
    /// </summary>
    public struct udsTime
    {
        /// <summary>
        /// Each field is one byte with no range check, so any value from 0 to 255 is kept. The
        /// default is 0/0 0:00.
        /// </summary>
        public Byte Month;
        public Byte Day;
        public Byte Hour;
        public Byte Minute;

        public udsTime(Byte month, Byte day, Byte hour, Byte minute)
        {
            Month = month;
            Day = day;
            Hour = hour;
            Minute = minute;
        }
    }

    /// <summary>
    /// Stored with ObjectTrans at clsMemoryDefine.RECORDS_SETTING_OFFSET.
    /// </summary>
    public struct udsRecordsSetting : infRecordsSetting
    {
        /// <summary>
        /// Nine four-byte times pack into 36 bytes.
        /// </summary>
        public udsTime LastInitMachineTime { get; set; }
        public udsTime LastModifyCoinSetingTime { get; set; }
        public udsTime LastModifyRTPSettingTime { get; set; }
        public udsTime LastModifyFunctionSettingTime { get; set; }
        public udsTime LastOpenFrontDoorTime { get; set; }
        public udsTime LastOpenBackDoorTime { get; set; }
        public udsTime LastMachinePowerOnTime { get; set; }
        public udsTime LastClearShiftRecordsTime { get; set; }
        public udsTime LastClearAuditTime { get; set; }
    }

    /// <summary>
    /// Stored with ObjectTrans at clsMemoryDefine.COIN_SETTING_OFFSET.
    /// </summary>
    public struct udsCoinSetting : infCoinSetting
    {
        /// <summary>
        /// Twelve ints make 48 bytes.
        /// </summary>
        public int CoinWay1 { get; set; }
        public int CoinWay2 { get; set; }
        public int CoinWay3 { get; set; }

        public int TicketAcceptorInhibit { get; set; }
        public int TicketAcceptor1 { get; set; }
        public int TicketAcceptor2 { get; set; }
        public int TicketAcceptor3 { get; set; }
        public int TicketAcceptor4 { get; set; }

        public int AttendantKeyIn { get; set; }
        public int AttendantKeyOut { get; set; }

        public int CoinOut { get; set; }
        public int CoinOutSwitch { get; set; }
    }

    /// <summary>
    /// Stored with ObjectTrans at clsMemoryDefine.FUNCTION_SETTING_OFFSET.
    /// </summary>
    public struct udsFunctionSetting : infFunctionSetting
    {
        public int GameRTP { get; set; }
        public int DoubleUpRTP { get; set; }
        public int MaxBetMultipleLimit { get; set; }
        public int MinBetMultipleLimit { get; set; }
        /// <summary>
        /// With 4-byte alignment this lands at bytes 16 to 24, after four ints.
        /// MaxDoubleUpCentLimit takes 24 to 32, and the struct totals 40 bytes.
        /// </summary>
        public UInt64 MaxCentLimit { get; set; }
        public UInt64 MaxDoubleUpCentLimit { get; set; }
        public int DoubleUpTimesLimit { get; set; }
        public int Denomination { get; set; }
    }
}
