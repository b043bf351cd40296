/*
 * Exercises the platform once on the board, built with true, and prints each answer: start-up, the
 * storage path, two record times, a coin and a function setting changed and read back, game data
 * written and read, the three EEPROM IDs, one button, a storage erase, and a settings read after
 * Dispose. Every step prints the call's result next to a read-back, so a mismatch shows without a
 * debugger. Calls run in one fixed order, and Dispose comes last because the final line checks
 * what remains once the platform has shut down.
 */
using System;
using Platform;

/// <summary>
/// A game program's part: starts the platform on the board, runs each job once and prints what
/// came back.
/// </summary>
class Program
{
    static void Main()
    {
        // Per SystemDef's own comment, passing true makes the constructor set
        // SystemDef.MACHINE_TYPE to 1.
        clsPlatform platform = new clsPlatform(true);
        Console.WriteLine("init: " + platform.init() + ", memory cleared by this start: " + platform.IsSramClear());
        Console.WriteLine("storage file: " + platform.GetFilePath());

        infRecordsSetting records = platform.GetRecordsSetting();
        Console.WriteLine("last init: " + Show(records.LastInitMachineTime) + ", last power-on: " + Show(records.LastMachinePowerOnTime));

        infCoinSetting coin = platform.GetCoinSetting();
        // The new value exists only in the returned object until SetCoinSetting stores it. The
        // read-back that follows shows whether the store took.
        coin.CoinWay1 += 1;
        Console.WriteLine("coin setting saved: " + platform.SetCoinSetting(coin) + ", CoinWay1 read back: " + platform.GetCoinSetting().CoinWay1);

        infFunctionSetting function = platform.GetFunctionSetting();
        // 5000000000 is above UInt32's 4294967295, so the read-back proves the stored field keeps
        // all 64 bits.
        function.MaxCentLimit = 5000000000UL;
        function.Denomination = 100;
        Console.WriteLine("function setting saved: " + platform.SetFunctionSetting(function) + ", MaxCentLimit read back: " + platform.GetFunctionSetting().MaxCentLimit);

        byte[] gameData = { 1, 2, 3, 4 };
        // The buffer has gameData's length, so the four printed bytes line up one to one with
        // those written.
        byte[] readBack = new byte[gameData.Length];
        Console.WriteLine("game data written: " + platform.WriteGameData(0, gameData) + ", read: " + platform.ReadGameData(0, ref readBack) + ", bytes: " + BitConverter.ToString(readBack));

        // id can start null because the EEPROM readers in clsEEPROMData allocate a new array for
        // each ID: 16, 16 and 32 bytes.
        byte[] id = null;
        Console.WriteLine("machine ID read: " + platform.EEPROM_ReadMachineID(ref id) + ", " + BitConverter.ToString(id));
        Console.WriteLine("game ID read: " + platform.EEPROM_ReadGameID(ref id) + ", " + BitConverter.ToString(id));
        Console.WriteLine("game DOM signature read: " + platform.EEPROM_ReadGameDomSignature(ref id) + ", " + BitConverter.ToString(id));

        // Button IDs start at 1, and clsButton subtracts 1, so ID 1 drives pin index 0 of GPIO set
        // 0.
        Console.WriteLine("button 1 output set high: " + platform.SetButtonOutputByID(1, 1) + ", button 1 input level: " + platform.GetButtonInputByID(1));

        Console.WriteLine("storage erased: " + platform.EraseStorage("") + " (the next start clears memory)");

        platform.Dispose();
        Console.WriteLine("after Dispose, coin setting: " + (platform.GetCoinSetting() == null ? "null" : "still there"));
    }

    static String Show(udsTime time)
    {
        // Only the minute is padded, so 7 March 09:05 prints as "3/7 9:05". No year is shown
        // because udsTime holds none.
        return time.Month + "/" + time.Day + " " + time.Hour + ":" + time.Minute.ToString("00");
    }
}
