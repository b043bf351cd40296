/*
 * Serves InfBinaryIOs from a single FileStream that start opens. Each read or write seeks to an
 * absolute offset, and writes are flushed through to the disk. Erase truncates the file to zero
 * length. A failure is logged through MyLog and answered with false, never thrown. start must run
 * first: before it, or after close, m_Stream is null and each call only logs and returns false.
 */
using System;
using System.IO;

namespace Platform
{
    /// <summary>
    /// InfBinaryIOs over one binary file at SystemDef.STORAGE_FILE_PATH.
    /// </summary>
    public class clsBinaryIO : InfBinaryIOs
    {
        private MyLog log = MyLog.Instance;
        private String m_FilePath;
        private FileStream m_Stream;

        public clsBinaryIO()
        {
            // The path is taken once, here, so a later change to SystemDef.STORAGE_FILE_PATH (as
            // the tests make) affects only new instances.
            m_FilePath = SystemDef.STORAGE_FILE_PATH;
        }

        public bool start()
        {
            Boolean rlt = false;
            try
            {
                // OpenOrCreate makes the very first start produce an empty file instead of
                // failing.
                m_Stream = new FileStream(m_FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                rlt = true;
            }
            catch (Exception exp)
            {
                log.WriteExLog("%platform : clsBinaryIO@start() exception :" + exp.Message);
            }
            return rlt;
        }

        public bool WriteData(byte[] byteaData, uint offset)
        {
            Boolean rlt = false;
            try
            {
                m_Stream.Seek(offset, SeekOrigin.Begin);
                m_Stream.Write(byteaData, 0, byteaData.Length);
                // Flush(true) also flushes the operating system's buffers, so a true result means
                // the bytes have reached the disk.
                m_Stream.Flush(true);
                rlt = true;
            }
            catch (Exception exp)
            {
                log.WriteExLog("%platform : clsBinaryIO@WriteData() exception :" + exp.Message);
            }
            return rlt;
        }

        /// <summary>
        /// Bytes past the end of the file read 0.
        /// </summary>
        public bool ReadData(ref byte[] byteaData, uint offset)
        {
            Boolean rlt = false;
            try
            {
                // Clearing first is what makes bytes past the end read as 0. ReadAtLeast with
                // throwOnEndOfStream false stops at the end without an error. Example: a 12-byte
                // read where only 4 bytes remain returns those 4 followed by 8 zeros.
                Array.Clear(byteaData, 0, byteaData.Length);
                m_Stream.Seek(offset, SeekOrigin.Begin);
                // The byte count returned is ignored. true means no exception, not that the whole
                // buffer came from the file.
                m_Stream.ReadAtLeast(byteaData, byteaData.Length, false);
                rlt = true;
            }
            catch (Exception exp)
            {
                log.WriteExLog("%platform : clsBinaryIO@ReadData() exception :" + exp.Message);
            }
            return rlt;
        }

        public string GetFilePath()
        {
            return m_FilePath;
        }

        public bool EraseStorage()
        {
            Boolean rlt = false;
            try
            {
                // After truncation every ReadData returns zeros, because of the clearing above.
                m_Stream.SetLength(0);
                m_Stream.Flush(true);
                rlt = true;
            }
            catch (Exception exp)
            {
                log.WriteExLog("%platform : clsBinaryIO@EraseStorage() exception :" + exp.Message);
            }
            return rlt;
        }

        public void close()
        {
            if (m_Stream != null)
            {
                m_Stream.Dispose();
                // Setting the field to null makes a second close do nothing.
                m_Stream = null;
            }
        }
    }
}
