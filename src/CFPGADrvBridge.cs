/*
 * Declares the managed entry points of a native library named CFPGADrv, plus the struct layouts
 * and delegate those entry points exchange. Every method but one is a static extern import using
 * the C calling convention and returning an int, so each call goes straight from the caller
 * through the marshaller into the library, and this class keeps no state of its own. Interrupt
 * handling links the types: an INT_ENABLE_ITEM and a CallBackFunc go into FD_IntEnable, and the
 * library hands a KP_PT_C_INT_REG back through that delegate. STATUS names numeric codes, but
 * nothing here converts the int results into it.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;

namespace Platform
{
    /// <summary>
    /// The class has no fields, so all device state lives in the native library. Being internal, it
    /// is reachable only from this assembly.
    /// </summary>
    internal class CFPGADrvBridge
    {
        #region Struct

        /// <summary>
        /// Interrupt payload passed by reference to the callback; IntReg is marshalled inline with
        /// 8 elements, one for each of the sets in INT_ENABLE_ITEM.
        /// </summary>
        public struct KP_PT_C_INT_REG
        {
            /// <summary>
            /// No StructLayout attribute is given, and C# structs default to sequential layout, so
            /// field order here is the native field order. Moving a field changes the offsets the
            /// library reads and writes.
            /// </summary>
            public byte int_type;
            /// <summary>
            /// With default packing a uint sits on a four-byte boundary, so three padding bytes
            /// follow int_type. That puts interrupt_counter at offset 4 and IntReg at 8, for 4 + 4
            /// + 8 * 4 = 40 bytes in all.
            /// </summary>
            public uint interrupt_counter;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] IntReg;
        }
        /// <summary>
        /// FD_IntEnable receives this delegate as a native function pointer. The marshaller does
        /// not keep the delegate alive after that call returns, so the caller must hold a reference
        /// to it, for example in a field, for as long as the library may call it. Otherwise the
        /// garbage collector can reclaim it while the library still holds the pointer.
        /// </summary>
        public delegate void CallBackFunc(ref KP_PT_C_INT_REG reg);

        /// <summary>
        /// Passed by value to FD_IntEnable, so the library gets a copy made at call time, and
        /// changing this struct afterwards does not reach the library. With default packing GPI
        /// sits at offset 0, GPIO_I at 32 and NIO at 64, and the struct is padded from 65 to 68
        /// bytes.
        /// </summary>
        public struct INT_ENABLE_ITEM
        {
            /// <summary>
            /// A new INT_ENABLE_ITEM starts with both arrays null. Allocate each with eight
            /// elements, the count SizeConst fixes for the native copy.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] GPI;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] GPIO_I;
            /// <summary>
            /// Unlike the two arrays beside it, NIO is a single byte, and the three bytes after it
            /// are only padding.
            /// </summary>
            public byte NIO;
        };
        /// <summary>
        /// Filled by FD_GetFPGAVer. Two bytes and then a uint give offsets 0, 1 and 4, with two
        /// padding bytes before version, for 8 bytes in all.
        /// </summary>
        public struct FPGA_INFO
        {
            public byte hw_id;
            public byte type;
            public uint  version;
        };

        /// <summary>
        /// Backed by int, the type every import here returns, so a result can be read as
        /// (STATUS)FD_EraseSram(). Casting a number not listed still succeeds and just yields an
        /// unnamed STATUS value.
        /// </summary>
        public enum STATUS
        {
                FD_SUCCESS 		= 0, 
                /// <summary>
                /// Members from here to FD_ALLOCATE_MEM_FAIL take implicit values, each one more
                /// than the one before: FD_DEVICE_NOT_OPEN is 1 and FD_ALLOCATE_MEM_FAIL is 12.
                /// That is why the explicit 13 continues the run without a gap. Inserting a member
                /// in this run would push FD_ALLOCATE_MEM_FAIL to 13, a duplicate of FD_UNKNOW_CMD
                /// that C# accepts without warning.
                /// </summary>
                FD_DEVICE_NOT_OPEN  	, 
                FD_DEVICE_OPENED 		,
                FD_INVALID_PARAMETER 	,
                FD_READ_FAIL 			,
                FD_WRITE_FAIL 		    ,
                FD_PARAM_OUT_OF_RANGE 	,
                FD_INT_ENABLE_FAIL 	,
                FD_INT_IS_ENABLED 	,
                FD_INT_DISABLE_FAIL 	,
                FD_INT_IS_DISABLED 	,
                FD_INT_NO_HANDLER 		, 
                FD_ALLOCATE_MEM_FAIL 	,
                /// <summary>
                /// From here on every value is explicit, so these codes stay put even if members
                /// above are added or reordered.
                /// </summary>
                FD_UNKNOW_CMD = 13 ,
                FD_SMBUS_OPEN_FAIL = 14,
                FD_FPGA_WRONG_FW = 15,
                FD_PIC_WRONG_FW = 16,
                FD_PIC_COMMUTE_FAIL = 17,
                FD_PIC_WRONG_DATA = 18,
                FD_EEPROM_COMMUTE_FAIL = 19,
                FD_NO_USABLE_DATA = 20,

                /// <summary>
                /// A second range starts at 6144 and runs without gaps to 6150 through the AES
                /// members. Nothing between 20 and 6144 is named.
                /// </summary>
                PCI_DRIVER_OPEN_FAIL = 6144,
                PCI_RESOURCE_FAIL = 6145,
                PCI_DRIVER_CLOSE_FAIL = 6146,

        AES_KEY_LENGTH_FAIL = 6147,
        AES_WRONG_DATA = 6148,
        AES_ENCRYPT_FAIL = 6149,
        AES_DECRYPT_FAIL = 6150
        }

      
        #endregion

        #region FPGA Drv

        /// <summary>
        /// No lengths are passed with any of the three arrays, so each buffer must already be large
        /// enough for whatever the library reads or writes. A byte array is pinned and passed as a
        /// pointer, so the library's writes land directly in the caller's array.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_AES_DataDecrypt(byte[] key, byte[] ciphertext, byte[] plaintext);


        /// <summary>
        /// Same shape as FD_AES_DataDecrypt, with the last two arrays in swapped order.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_AES_DataEncrypt(byte[] key, byte[] plaintext, byte[] ciphertext);


        /// <summary>
        /// Unlike the AES calls, the input length is explicit, so data may be longer than the span
        /// processed. Nothing here checks length against data.Length. The seed goes in by value,
        /// and the library writes the outcome through result.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_CalcSASCRC(byte[] data, int length, UInt16 seed, ref UInt16 result);


        /// <summary>
        /// The 8, 16 and 32 variants differ only in rbuf's element type: byte, ushort or uint. The
        /// offset and len values are passed through with no check against rbuf.Length.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_CompareMirror16(ushort[] rbuf, uint offset,  uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_CompareMirror32(uint[] rbuf, uint offset, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_CompareMirror8(byte[] rbuf, uint offset, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_EraseSram();


        /// <summary>
        /// A StringBuilder is marshalled as a writable character buffer sized from its Capacity,
        /// and with no CharSet given the text crosses as ANSI. Because no buffer length is passed,
        /// create the builder with enough capacity for the text.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetAPIVersion(StringBuilder buffer);


        /// <summary>
        /// The value for a set arrives as one byte here, where FD_GetGPIAll returns a uint.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetCGPIAll(byte set_num, ref byte data);

        /// <summary>
        /// Each ByIndex read pairs set_num with index and returns a single byte, while the matching
        /// All call reads the whole set at once.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetCGPIByIndex(byte set_num, byte index, ref byte data);


        /// <summary>
        /// The debounce-time accessors (the DB calls) take only an index and no set_num, unlike the
        /// other ByIndex calls.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetCGPIDBByIndex(byte index, ref uint dbtime);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetCGPIIntTriByIndex(byte set_num, byte index, ref byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetCGPOAll(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetDipSwAll(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetDipSwByIndex(byte set_num, byte index, ref byte data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetDriverVersion(StringBuilder buffer);


        /// <summary>
        /// FPGA_INFO holds only blittable fields, so the reference is passed as a direct pointer to
        /// the caller's struct, and the library overwrites whatever it held.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetFPGAVer(ref FPGA_INFO data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIAll(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIAvail(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIByIndex(byte set_num, byte index, ref byte data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIDBByIndex(byte index, ref uint dbtime);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIIntTriByIndex(byte set_num, byte index, ref byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIOAvail(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPIOConfig(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPOAll(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPOAvail(byte set_num, ref uint data);


        /// <summary>
        /// Takes no set_num, unlike FD_GetGPIOConfig and the other GPO getters.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetGPOConfig(ref uint config);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetI2CAdds(byte set_num, ref byte data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetIntEnable(byte set_num, ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetIOOffset(ref byte seg);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetIOSegment(ref byte seg);

        /// <summary>
        /// Returns a string and two numbers at once: cmd_str needs enough Capacity up front, and
        /// offset and len come back through their references.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetMirrorLastCmd(StringBuilder cmd_str, ref uint offset, ref uint len);

        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetMirrorLastData16(ushort[] rbuf, uint len);

        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetMirrorLastData32(uint[] rbuf, uint len);

        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetMirrorLastData8(byte[] rbuf, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetNGPIOAvail(ref uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetNGPIOIntEnable(ref byte data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetNGPIOStatus(ref byte data);


        /// <summary>
        /// The widths uint and ushort match what FD_SetGPOCfgByIndex takes for cycle and level, so
        /// values read here can be passed back without conversion.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetPWMParam(byte index, ref uint cycle, ref ushort level);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetRandom(ref uint random);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetSASAddress(ref byte addr);


        /// <summary>
        /// length travels by reference, so the library can both read it and overwrite it. Its value
        /// after the call may differ from the one passed in.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetSASCmd(byte[] cmdbuf, ref uint length);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetSramAvail(ref uint size);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetSramMode(ref byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetSramSegment(ref byte seg);


        /// <summary>
        /// The count comes back as a full uint, while FD_SetTMRInterval accepts only a ushort, 0 to
        /// 65535.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_GetTMRCount(byte num, ref uint time);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_IntDisable();


        /// <summary>
        /// items crosses by value as a native copy built from its two eight-element arrays.
        /// userIntCb is turned into a function pointer for this call only, which is why its
        /// delegate needs an outside reference.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_IntEnable(CallBackFunc userIntCb, INT_ENABLE_ITEM items);


        /// <summary>
        /// offset spans 0 to 65535 here, against 0 to 255 for FD_ReadEEPROM8. data is pinned and
        /// written in place, so it must hold at least length elements.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadEEPROM16(UInt16 offset, UInt16 length, byte[] data);


        /// <summary>
        /// Because offset is a byte, an int above 255 needs an unchecked cast that wraps: (byte)300
        /// becomes 44.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadEEPROM8(byte offset, UInt16 length, byte[] data);


        /// <summary>
        /// The read variants take a blk_num before the buffer, which the FD_WriteMirror calls do
        /// not have.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadMirror16(byte blk_num, UInt16[] rbuf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadMirror32(byte blk_num, UInt32[] rbuf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadMirror8(byte blk_num, byte[] rbuf, UInt32 offset, UInt32 len);


        /// <summary>
        /// As with the mirror calls, the element type chooses the width, and offset and len are
        /// passed as given without a bounds check.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadSram16(UInt16[] buf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadSram32(UInt32[] buf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadSram8(byte[] buf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetCGPIDBByIndex(byte index, uint dbtime);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetCGPIIntTriAll(byte set_num, byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetCGPIIntTriByIndex(byte set_num, byte index, byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetCGPOAll(byte set_num, UInt32 value);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetCGPOByIndex(byte set_num, byte index, byte value);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPIDBByIndex(byte index, UInt32 dbtime);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPIIntTriAll(byte set_num, byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPIIntTriByIndex(byte set_num, byte index, byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPIOCfgByIndex(byte set_num, byte index, byte mode);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPIOConfig(byte set_num, uint value);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPOAll(byte set_num, uint data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPOByIndex(byte set_num, byte index, byte value);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetGPOCfgByIndex(byte index, byte type, UInt32 cycle, UInt16 level);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetI2CAdds(byte set_num, byte data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetIOOffset(byte seg);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetIOSegment(byte seg);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetSASAddress(byte addr);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetSASResp(byte[] resp, uint len);

        /// <summary>
        /// Both the mode and the fill value are single bytes.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetSramMode(byte mode, byte datafill);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetSramSegment(byte seg);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_SetTMRInterval(byte num, ushort time);


        /// <summary>
        /// The same buffer, offset and length shape as the SRAM reads, with a byte buffer only.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_TestSramBlock(byte[] buf, uint offset, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteEEPROM16(UInt16 offset, UInt16 length, byte[] data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteEEPROM8(byte offset, UInt16 length, byte[] data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteMirror16(UInt16[] wbuf, uint offset, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteMirror32(UInt32[] wbuf, uint offset, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteMirror8(byte[] wbuf, uint offset, uint len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteSram16(UInt16[] buf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteSram32(UInt32[] buf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteSram8(byte[] buf, UInt32 offset, UInt32 len);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FpgaPic_Close();


        /// <summary>
        /// The only instance member: it needs an object just to reach FpgaPic_Init, and returns
        /// that int unchanged without checking it.
        /// </summary>
        public int FpgaPicInit()
        {
            return FpgaPic_Init();
        }

        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FpgaPic_Init();

        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_CleanAllEvent();


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_EnableInt(byte door_status);


        /// <summary>
        /// index comes back as a byte, the same type PIC_GetEventByIndex takes for its index.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_GetCurrentIndex(byte e_type, ref byte index);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_GetDoorStatus(ref UInt32 status);


        /// <summary>
        /// No length goes with buf, so the array must be large enough for everything the library
        /// writes into it.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_GetEventByIndex(byte e_type, byte index, UInt32[] buf);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_GetVersion(ref byte ver);


        /// <summary>
        /// Both offset and length are bytes, so one call can ask for at most 255 elements.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_ReadEEPROM(byte offset, byte length, byte[] data);

        /// <summary>
        /// As with PIC_GetEventByIndex, the array's size is not passed. PIC_WriteRTC takes the same
        /// UInt32 array shape.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_ReadRTC(UInt32[] datetime);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PIC_WriteRTC(UInt32[] datetime);


        /// <summary>
        /// offset is a full UInt32, and the value read comes back through buf. WriteBAR132 and
        /// WriteFPGA32 take the value to write by value instead.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadBAR132(UInt32 offset, ref UInt32 buf);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadFPGA32(UInt32 offset, ref UInt32 buf);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int WriteBAR132(UInt32 offset, UInt32 data);


        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int WriteFPGA32(UInt32 offset, UInt32 data);

        
        /// <summary>
        /// Same parameters as FD_ReadEEPROM16 plus key, whose length is not passed either.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_ReadEEPROM16_WithKey(UInt16 offset, UInt16 length, byte[] data,byte[] key);


        /// <summary>
        /// Write counterpart of FD_ReadEEPROM16_WithKey, with the same argument order and the same
        /// unsized key array.
        /// </summary>
        [DllImportAttribute("CFPGADrv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FD_WriteEEPROM16_WithKey(UInt16 offset, UInt16 length, byte[] data, byte[] key);

        #endregion FPGA Drv
    }
}
