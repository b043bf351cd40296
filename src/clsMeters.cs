/*
 * Keeps the records, coin and function settings as structs in memory, each mirrored to its own
 * fixed storage offset (0x100, 0x200, 0x300) through one shared clsDataModel. clsStoredSetting<T>
 * holds the offset and the load and save logic. The three subclasses add a getter and setters that
 * save at once, and clsMeters loads or saves all three together. Until Load succeeds, each getter
 * returns the default struct.
 */
using System;

namespace Platform
{
    /// <summary>
    /// The records, coin and function settings, kept in the storage through one data model.
    /// </summary>
    public class clsMeters
    {
        public clsRecordsSetting m_clsRecordsSetting;
        public clsCoinSetting m_clsCoinSetting;
        public clsFunctionSetting m_clsFunctionSetting;

        public clsMeters(clsDataModel dataModel)
        {
            m_clsRecordsSetting = new clsRecordsSetting(dataModel);
            m_clsCoinSetting = new clsCoinSetting(dataModel);
            m_clsFunctionSetting = new clsFunctionSetting(dataModel);
        }

        /// <summary>
        /// Loads the three settings from the storage.
        /// </summary>
        public bool start()
        {
            // Using &= instead of && makes every Load run even after an earlier one fails. The
            // result is true only if all three succeed.
            Boolean rlt = m_clsRecordsSetting.Load();
            rlt &= m_clsCoinSetting.Load();
            rlt &= m_clsFunctionSetting.Load();
            return rlt;
        }

        /// <summary>
        /// Saves the three settings back to the storage.
        /// </summary>
        public bool stop()
        {
            // Every Save runs regardless of earlier failures, for the same reason as in start.
            Boolean rlt = m_clsRecordsSetting.Save();
            rlt &= m_clsCoinSetting.Save();
            rlt &= m_clsFunctionSetting.Save();
            return rlt;
        }
    }

    /// <summary>
    /// One settings struct held in memory and stored at its offset through the data model.
    /// </summary>
    public abstract class clsStoredSetting<T> where T : struct
    {
        /// <summary>
        /// The field is protected so subclasses can change one field in place before calling Save.
        /// </summary>
        protected T m_Setting;
        private clsDataModel m_DataModel;
        private UInt32 m_Offset;

        protected clsStoredSetting(clsDataModel dataModel, UInt32 offset)
        {
            m_DataModel = dataModel;
            m_Offset = offset;
        }

        public bool Load()
        {
            // ReadSetting assigns m_Setting only when the read succeeds, so a failed Load keeps
            // the previous value.
            return m_DataModel.ReadSetting(m_Offset, ref m_Setting);
        }

        public bool Save()
        {
            // The whole struct is written each time, even when only one field changed.
            return m_DataModel.WriteSetting(m_Offset, m_Setting);
        }

        protected bool SetAndSave(T data)
        {
            m_Setting = data;
            return Save();
        }

        /// <summary>
        /// Resets the setting to the struct's defaults and saves it.
        /// </summary>
        public bool MemoryClearInit()
        {
            // new T() zeroes every field. For the records setting, each time becomes 0/0 0:00.
            return SetAndSave(new T());
        }
    }

    public class clsRecordsSetting : clsStoredSetting<udsRecordsSetting>
    {
        public clsRecordsSetting(clsDataModel dataModel)
            : base(dataModel, clsMemoryDefine.RECORDS_SETTING_OFFSET)
        {

        }

        public udsRecordsSetting GetRecordsSetting
        {
            get
            {
                // A struct returned from a property is a copy, so changing it leaves m_Setting
                // unchanged until it is passed back through a setter.
                return m_Setting;
            }
        }

        public bool SetAndSaveLastInitMachineTime(udsTime time)
        {
            // This assignment works on the field itself. Through the GetRecordsSetting property,
            // the change would land on a copy.
            m_Setting.LastInitMachineTime = time;
            return Save();
        }

        public bool SetAndSaveLastMachinePowerOnTime(udsTime time)
        {
            m_Setting.LastMachinePowerOnTime = time;
            return Save();
        }
    }

    public class clsCoinSetting : clsStoredSetting<udsCoinSetting>
    {
        public clsCoinSetting(clsDataModel dataModel)
            : base(dataModel, clsMemoryDefine.COIN_SETTING_OFFSET)
        {

        }

        public udsCoinSetting GetCoinSetting
        {
            get
            {
                return m_Setting;
            }
        }

        /// <summary>
        /// The whole struct is replaced, so any field the caller did not set is saved as whatever
        /// the passed value holds.
        /// </summary>
        public bool SetAndSaveCoinSetting(udsCoinSetting data)
        {
            return SetAndSave(data);
        }
    }

    public class clsFunctionSetting : clsStoredSetting<udsFunctionSetting>
    {
        public clsFunctionSetting(clsDataModel dataModel)
            : base(dataModel, clsMemoryDefine.FUNCTION_SETTING_OFFSET)
        {

        }

        public udsFunctionSetting GetFuntionSetting
        {
            get
            {
                return m_Setting;
            }
        }

        public bool SetAndSaveFunctionSetting(udsFunctionSetting data)
        {
            return SetAndSave(data);
        }
    }
}
