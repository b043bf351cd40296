using System;

namespace Platform
{
    /// <summary>
    /// Reads and writes the parts of the storage file laid out in clsMemoryDefine.
    /// </summary>
    public class clsDataModel
    {
        public InfBinaryIOs m_BinaryIO;

        public clsDataModel()
        {
            m_BinaryIO = new clsBinaryIO();
        }

        public bool start()
        {
            return m_BinaryIO.start();
        }

        public void stop()
        {
            m_BinaryIO.close();
        }

        public bool ReadMemoryClearFlag(ref byte[] data)
        {
            return m_BinaryIO.ReadData(ref data, clsMemoryDefine.MEMORY_CLEAR_FLAG_OFFSET);
        }

        public bool WriteMemoryClearFlag(byte[] data)
        {
            return m_BinaryIO.WriteData(data, clsMemoryDefine.MEMORY_CLEAR_FLAG_OFFSET);
        }

        public bool ReadGameData(UInt32 offset, ref byte[] data)
        {
            return m_BinaryIO.ReadData(ref data, clsMemoryDefine.GAME_DATA_OFFSET + offset);
        }

        public bool WriteGameData(UInt32 offset, byte[] data)
        {
            return m_BinaryIO.WriteData(data, clsMemoryDefine.GAME_DATA_OFFSET + offset);
        }

        /// <summary>
        /// Fills a settings struct, packed by ObjectTrans, from the storage at offset.
        /// </summary>
        public bool ReadSetting<T>(UInt32 offset, ref T data) where T : struct
        {
            Object obj = data;
            byte[] buffer = new byte[ObjectTrans.SizeOf(obj)];
            Boolean rlt = m_BinaryIO.ReadData(ref buffer, offset);
            if (rlt)
            {
                ObjectTrans.ByteToStruct(buffer, ref obj);
                data = (T)obj;
            }
            return rlt;
        }

        /// <summary>
        /// Packs a settings struct with ObjectTrans and writes it to the storage at offset.
        /// </summary>
        public bool WriteSetting<T>(UInt32 offset, T data) where T : struct
        {
            return m_BinaryIO.WriteData(ObjectTrans.StructToByte(data), offset);
        }
    }
}
