/*
 * Declares the contracts the platform's storage and settings code works through: byte-level file
 * and EEPROM access, and property sets for coin, function and record-time settings, with infMeters
 * giving access to the record times. Only signatures are declared, so what each call does depends
 * on the class that implements it.
 */
using System;

namespace Platform
{
    /// <summary>
    /// Binary檔案IO，不分SD或USB檔案，一律使用這個方式讀寫
    /// </summary>
    public interface InfBinaryIOs
    {
        /// <summary>
        /// 將資料寫入檔案中。
        /// </summary>
        /// <param name="byteaData">Byte陣列，資料</param>
        /// <param name="offset">Unit型態，檔案起始偏移量。</param>
        /// <returns>Boolean型態值，寫入成功或失敗。</returns>
        bool WriteData(byte[] byteaData, uint offset);
        /// <summary>
        /// 將檔案中的資料讀出。
        /// </summary>
        /// <param name="byteaData">Byte陣列，資料</param>
        /// <param name="offset">Unit型態，檔案起始偏移量。</param>
        /// <returns>Boolean型態值，讀出成功或失敗。</returns>
        bool ReadData(ref byte[] byteaData, uint offset);
        /// <summary>
        /// 回傳此檔案位置。
        /// </summary>
        /// <returns>String型態，回傳此檔案位置。</returns>
        string GetFilePath();
        /// <summary>
        /// 將此檔案清空，如此將無任何內容，請謹慎使用。
        /// </summary>
        /// <returns>Boolean型態值，清除成功或失敗。</returns>
        bool EraseStorage();
        /// <summary>
        /// 關閉此檔案，使之釋放IO控制權。
        /// </summary>
        void close();
        bool start();

    }

    /// <summary>
    /// EEPROM access takes the same kind of calls as InfBinaryIOs, but it addresses bytes with a
    /// ushort offset, so it reaches at most offset 65535, where the file interface takes a uint.
    /// </summary>
    public interface InfEEPROM
    {
        /// <summary>
        /// byteaData is passed by ref, so an implementation may hand back a different array from
        /// the one the caller passed in.
        /// </summary>
        bool ReadEEPROM(ref byte[] byteaData, ushort offset );
        bool WriteEEPROM(byte[] byteaData, ushort offset);
        bool EraseStorage();
        void close();
    }

    public interface infCoinSetting
    {
        #region coin setting
        int CoinWay1 { get; set; }
        int CoinWay2 { get;set; }
        int CoinWay3 { get;set; }

        int TicketAcceptorInhibit { get;set; }
        int TicketAcceptor1{get;set;}
        int TicketAcceptor2 { get;set; }
        int TicketAcceptor3 { get;set; }
        int TicketAcceptor4 { get;set; }

        int AttendantKeyIn { get;set; }
        int AttendantKeyOut { get;set; }

        int CoinOut { get;set; }
        int CoinOutSwitch { get;set; }
        #endregion

    }
    public interface infFunctionSetting
    {
        int GameRTP { get;set; }
        int DoubleUpRTP { get;set; }
        int MaxBetMultipleLimit{get;set;}
        int MinBetMultipleLimit { get; set; }
        /// <summary>
        /// The two cent limits are unsigned 64-bit values, while the other limits and rates are
        /// int.
        /// </summary>
        UInt64 MaxCentLimit { get; set; }
        UInt64 MaxDoubleUpCentLimit { get; set; }
        int DoubleUpTimesLimit { get;set; }
        int Denomination { get;set; }
    }
    public interface infMeters
    {
        /// <summary>
        /// Returns the record-time set through the infRecordsSetting interface, whose properties
        /// can all be read and written.
        /// </summary>
        infRecordsSetting GetRecordsSetting();
    }
    public interface infRecordsSetting
    {
        udsTime LastInitMachineTime { get; set; }
        udsTime LastModifyCoinSetingTime { get; set; }
        udsTime LastModifyRTPSettingTime { get; set; }
        udsTime LastModifyFunctionSettingTime { get; set; }
        udsTime LastOpenFrontDoorTime { get; set; }
        udsTime LastOpenBackDoorTime { get; set; }
        udsTime LastMachinePowerOnTime { get; set; }
        udsTime LastClearShiftRecordsTime { get; set; }
        udsTime LastClearAuditTime { get; set; }
    }
}
