/*
 * Wraps a Controller as the platform's single entry point. The constructor picks
 * SystemDef.MACHINE_TYPE, init() creates and starts the Controller and then runs SelfInit, and
 * only if both succeed does it set _enable. SelfInit reads the memory clear flag, resets coin and
 * function settings on a first start, and stamps the power-on time. The settings, storage,
 * game-data, button and EEPROM methods check _enable first; if it is not set, they return null,
 * false or 1 instead of reaching the Controller. Dispose, or the finalizer, stops the Controller
 * once and clears _enable, which shuts those methods again.
 */
using System;

namespace Platform
{
    public class clsPlatform : IDisposable
    {
        /// <summary>
        /// Set to true only by SelfInit, when the stored clear flag's first byte was 0; otherwise
        /// it keeps its initial false.
        /// </summary>
        public bool m_IsClear= false ;
        private Controller m_Controller;
        /// <summary>
        /// Gate checked by the accessor methods; it becomes true only after a fully successful
        /// init() and false again on Dispose.
        /// </summary>
        private Boolean _enable = false;//已經被啟用
        public MyLog log = MyLog.Instance;
        /// <summary>
        /// Makes Dispose(bool) run its cleanup at most once, whether it is reached from Dispose()
        /// or the finalizer.
        /// </summary>
        private bool disposed = false;//若為真表示已經被釋放過了

        /// <summary>
        /// 初始化的時候預設使用
        /// </summary>
        public clsPlatform()
        {
            
        }

        /// <summary>
        /// 建構子：根據是否使用nand flash進行平台初始化
        /// </summary>
        /// <param name="isUsedPlatform"></param>
        public clsPlatform(bool isUsedPlatform)
        {
            // MACHINE_TYPE is set on the SystemDef type, so it is shared by all instances and the
            // last constructed one decides it; the parameterless constructor leaves it untouched.
            if (isUsedPlatform)
            {
                // Value 1 is what the button methods below require before they reach the hardware.
                SystemDef.MACHINE_TYPE = 1;

            }
            else
            {

                SystemDef.MACHINE_TYPE = 0;
            }
        }

        /// <summary>
        /// 初始化平台對象
        /// </summary>
        /// <returns></returns>
        public Boolean init()
        {
            // Starts true and each failing step clears it; SelfInit still runs when start() fails,
            // because m_Controller already exists by then.
            Boolean rlt = true;
            try
            {
                // Must be assigned before SelfInit, which dereferences m_Controller directly.
                m_Controller = new Controller();


                //控制端初始化
                if (!m_Controller.start())
                {
                    rlt = false;
                    log.WriteExLog("%platform : clsPlatform@~init()  m_Controller.start() fail");

                }

                //自身初始化
                if (!SelfInit())
                {
                    rlt = false;
                }

                // _enable is raised only when both the controller start and SelfInit succeeded.
                if (rlt)
                {
                    _enable = true;
                }
            }
            catch (Exception exp)
            {
                // On an exception _enable is not set, so the accessors keep refusing and logging.
                rlt = false;
                log.WriteExLog("%platform : clsPlatform@init() exception :" + exp.Message);
            }

            return rlt;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);

            // The object is already cleaned up at this point, so the finalizer does not need to
            // run again.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The same cleanup runs for both values of disposing, including stopping the Controller
        /// when called from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                //清掉定義
                _enable = false;

                //清nand相關變數
                if (m_Controller != null)
                {
                    m_Controller.stop();
                }
                m_Controller = null;
                // Later calls skip the block, so stop() is never called twice.
                this.disposed = true;
            }
        }

        ~clsPlatform()
        {
            Dispose(false);
        }

        #endregion

        #region 平台內部函式

        /// <summary>
        /// 自身初始化部分
        /// </summary>
        /// <returns></returns>
        public bool SelfInit()
        {
            // Stays false unless every step below completes; an exception is logged and leaves it
            // false.
            Boolean rlt = false;
            try
            {
                //第一次啟動及是否需要清SRAM

                //取得Memory Clear Flag
                Byte[] clear = new Byte[clsMemoryDefine.MEMORY_CLEAR_FLAG_SIZE];
                // The buffer is sized by MEMORY_CLEAR_FLAG_SIZE, but only its first byte is
                // inspected below.
                m_Controller.m_clsDataModel.ReadMemoryClearFlag(ref clear);

                // One timestamp feeds both records, so on a first start the init time and the
                // power-on time are identical.
                System.DateTime dMachinePowerOnTime = System.DateTime.Now;

                //需要清SRAM
                if (clear[0] == 0)
                {
                    // udsTime keeps only month, day, hour and minute, each narrowed to Byte; these
                    // fit, e.g. December 31 23:59 gives 12, 31, 23, 59.
                    m_Controller.m_clsMeters.m_clsRecordsSetting.SetAndSaveLastInitMachineTime(new udsTime((Byte)dMachinePowerOnTime.Month, (Byte)dMachinePowerOnTime.Day, (Byte)dMachinePowerOnTime.Hour, (Byte)dMachinePowerOnTime.Minute));
                    m_Controller.m_clsMeters.m_clsCoinSetting.MemoryClearInit();
                    m_Controller.m_clsMeters.m_clsFunctionSetting.MemoryClearInit();

                    // The flag is written only after both settings are reset; if an exception hits
                    // before this write, the byte stays 0 and the next start clears again.
                    clear[0] = 1;
                    m_Controller.m_clsDataModel.WriteMemoryClearFlag(clear);
                    // Records that a clear happened during this start, for IsSramClear to report.
                    m_IsClear = true;
                }

                // Saved on every successful SelfInit, whether or not a clear happened.
                m_Controller.m_clsMeters.m_clsRecordsSetting.SetAndSaveLastMachinePowerOnTime(new udsTime((Byte)dMachinePowerOnTime.Month, (Byte)dMachinePowerOnTime.Day, (Byte)dMachinePowerOnTime.Hour, (Byte)dMachinePowerOnTime.Minute));


                rlt = true;
            }
            catch (Exception exp)
            {
                log.WriteExLog("%platform : clsPlatform@SelfInit() exception :" + exp.Message);
            }

            return rlt;
        }

        /// <summary>
        /// Sram是否被清的先前狀態
        /// </summary>
        /// <returns></returns>
        public Boolean IsSramClear()
        {
            // Not gated by _enable, so it answers even before init() or after Dispose.
            return m_IsClear;
        }
        #endregion 平台內部函式

        #region Meters相關

        /// <summary>
        /// 取得RecordsSetting設定資料
        /// </summary>
        /// <returns></returns>
        public infRecordsSetting GetRecordsSetting()
        {
            if (_enable)
            {
                // Returns the value of the GetRecordsSetting property from the records setting
                // object.
                return m_Controller.m_clsMeters.m_clsRecordsSetting.GetRecordsSetting;
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@GetRecordsSetting() not enable this module");
            }
            return null;
        }
        /// <summary>
        /// 取得目前使用的資料夾名稱，或是log檔的路徑
        /// </summary>
        /// <returns></returns>
        public String GetFilePath()
        {
            if (_enable)
            {
                // Delegates to the binary IO of the data model.
                return this.m_Controller.m_clsDataModel.m_BinaryIO.GetFilePath();
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@GetFilePath() not enable this module");
            }
            return null;
        }
     


        /// <summary>
        /// 取得CoinSetting設定資料
        /// </summary>
        /// <returns></returns>
        public infCoinSetting GetCoinSetting()
        {
            if (_enable)
            {
                return m_Controller.m_clsMeters.m_clsCoinSetting.GetCoinSetting;
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@GetCoinSetting() not enable this module");
            }
            return null;
        }

        /// <summary>
        /// 設定并存储
        /// </summary>
        /// <returns></returns>
        public bool SetCoinSetting(infCoinSetting data)
        {
            if (_enable)
            {
                // The interface value is cast to udsCoinSetting, so an argument of any other
                // implementing type throws InvalidCastException here, which this method does not
                // catch.
                return m_Controller.m_clsMeters.m_clsCoinSetting.SetAndSaveCoinSetting((udsCoinSetting)data);
            }
            else
            {
                                    this.log.WriteExLog("%platform : clsPlatform@SetCoinSetting() not enable this module");
            }
            return false ;
        }

        /// <summary>
        /// 取得FunctionSetting設定資料
        /// </summary>
        /// <returns></returns>
        public infFunctionSetting GetFunctionSetting()
        {
            if (_enable)
            {
                return m_Controller.m_clsMeters.m_clsFunctionSetting.GetFuntionSetting;
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@GetFunctionSetting() not enable this module");
            }
            return null;
        }
        /// <summary>
        /// 設定并存储
        /// </summary>
        /// <returns></returns>
        public bool SetFunctionSetting(infFunctionSetting data)
        {
            if (_enable)
            {
                // Same cast rule as SetCoinSetting: data must be a udsFunctionSetting.
                return m_Controller.m_clsMeters.m_clsFunctionSetting.SetAndSaveFunctionSetting((udsFunctionSetting)data);
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@SetFunctionSetting() not enable this module");
            }
            return false;
        }

        #endregion

        #region Button相關

        /// <summary>
        /// 以位置設定按鈕輸出電壓,成功返會true失敗返回false
        /// </summary>
        /// <param name="index">index從1開始，請參考input btn定義</param>
        /// <param name="bVoltage">0是低電位，1是高電位</param>
        /// <returns></returns>
        public Boolean SetButtonOutputByID(byte index, byte bVoltage)
        {
            // Requires both init() success and MACHINE_TYPE 1, i.e. construction with true;
            // otherwise it returns false without writing a log.
            if (_enable && SystemDef.MACHINE_TYPE==1)
            {
                return this.m_Controller.m_clsButton.SetButtonOutputByID(index, bVoltage);
            }            

            return false;
        }
        /// <summary>
        ///以位置取得按鈕電壓
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte GetButtonInputByID(byte index)
        {
            if (_enable && SystemDef.MACHINE_TYPE == 1)
            {
                return this.m_Controller.m_clsButton.GetButtonInputByID(index);
            }
            // When disabled it returns 1, which by SetButtonOutputByID's own parameter note means
            // high level, rather than a distinct error value.
            return 1;
        }


        #endregion

        #region DataModel相關

        public bool EraseStorage(string pwd)
        {
            if (_enable)
            {
                // Delegates to the binary IO's EraseStorage() and returns its result.
                return this.m_Controller.m_clsDataModel.m_BinaryIO.EraseStorage();
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@EraseStorage() not enable this module");
            }
            return false;
        }

        /// <summary>
        /// 讀取遊戲參數
        /// </summary>
        /// <param name="offset">導入邏輯的位址</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ReadGameData(UInt32 offset, ref Byte[] data)
        {
            Boolean rlt = false;
            if (_enable)
            {
                //判斷在rang中,範圍依驗證碼與實際讀地址決定
                if (clsMemoryDefine.IsGameDataRang(offset + clsMemoryDefine.GAME_DATA_OFFSET))
                {
                    // data is passed by ref, so the data model may fill it or replace the caller's
                    // array.
                    rlt = this.m_Controller.m_clsDataModel.ReadGameData(offset, ref data);
                }
                else
                {
                    this.log.WriteExLog("%platform : clsPlatform@ReadGameData() is not GameDataRang");
                }
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@ReadGameData() not enable this module");
            }
            return rlt;
        }


        /// <summary>
        /// 存入遊戲參數
        /// </summary>
        /// <param name="offset">導入邏輯的位址</param>
        /// <param name="data">要儲存的資料</param>
        /// <returns></returns>
        public bool WriteGameData(UInt32 offset, Byte[] data)
        {
            Boolean rlt = false;
            if (_enable)
            {
                //判斷在rang中,範圍依驗證碼與實際讀地址決定
                if (clsMemoryDefine.IsGameDataRang(offset + clsMemoryDefine.GAME_DATA_OFFSET))
                {
                    // Only reached when the absolute address passed the same range check as
                    // ReadGameData.
                    rlt = this.m_Controller.m_clsDataModel.WriteGameData(offset, data);
                }

                else
                {
                    this.log.WriteExLog("%platform : clsPlatform@WriteGameData() is not GameDataRang");
                }
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@WriteGameData() not enable this module");
            }
            return rlt;
        }
        #endregion

        #region EEPROM Data

        /// <summary>
        /// 取得Machine ID
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool EEPROM_ReadMachineID(ref Byte[] data)
        {
            Boolean rlt = false;
            if (_enable)
            {
                // A failed read is logged here and the false result is passed back to the caller.
                rlt = this.m_Controller.m_clsEEPROMData.ReadMachineID(ref data);
                if (!rlt)
                {
                    this.log.WriteExLog("%platform : clsPlatform@EEPROM_ReadMachineID() fail");
                }
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@EEPROM_ReadMachineID() not enable this module");
            }
            return rlt;
        }

        /// <summary>
        /// 取得Game ID
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool EEPROM_ReadGameID(ref Byte[] data)
        {
            Boolean rlt = false;
            if (_enable)
            {
                // data is passed by ref, so the EEPROM reader may fill or replace the caller's
                // array.
                rlt = this.m_Controller.m_clsEEPROMData.ReadGameID(ref data);
                if (!rlt)
                {
                    // The log text names ReadGameID rather than EEPROM_ReadGameID, so search for
                    // that string when tracing this failure.
                    this.log.WriteExLog("%platform : clsPlatform@ReadGameID() fail");
                }
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@ReadGameID() not enable this module");
            }
            return rlt;
        }


        /// <summary>
        /// 取得Game Dom 簽章
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool EEPROM_ReadGameDomSignature(ref Byte[] data)
        {
            Boolean rlt = false;
            if (_enable)
            {
                // Follows the same pattern as the other EEPROM reads: the result is passed back,
                // and a false result is logged.
                rlt = this.m_Controller.m_clsEEPROMData.ReadGameDomSignature(ref data);
                if (!rlt)
                {
                    this.log.WriteExLog("%platform : clsPlatform@EEPROM_ReadGameDomSignature() fail");
                }
            }
            else
            {
                this.log.WriteExLog("%platform : clsPlatform@EEPROM_ReadGameDomSignature() not enable this module");
            }
            return rlt;
        }


        #endregion

    }
}
