/*
 * Holds one shared instance with helpers that work on the marshalled unmanaged layout of structs:
 * field offsets from Marshal.OffsetOf or from FieldOffset attributes, and copies between structs
 * and byte arrays through pinned GCHandles. Each copy pins its object, copies raw bytes with
 * Marshal, and frees the handle in a finally block, so the handle is released even when the copy
 * throws.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Platform
{
    public class Utility
    {
        private MyLog log = MyLog.Instance;

        /// <summary>
        /// Created once, when the class is first used; the private constructor leaves Instance as
        /// the only way to get it.
        /// </summary>
        private static readonly Utility _instance = new Utility();
        private Utility()
        { 
        
        }
        public static Utility Instance
        {
            get
            {
                return _instance;
            }
        }

        #region
        /// <summary>
        /// Returns BaseOfOffset plus the marshalled offset of FieldName in T, so base 100 and
        /// offset 8 give 108. It returns -1 when OffsetOf throws, for example for an unknown field
        /// name.
        /// </summary>
        public int offsetOf<T>(int BaseOfOffset , string FieldName)
        {
            int rtn = 0 ;
            try
            {
                rtn = (BaseOfOffset + Marshal.OffsetOf(typeof(T), FieldName).ToInt32());
            }
            catch (Exception)
            {
                rtn = -1;
            }
            return rtn;
        }

        /// <summary>
        /// Reads the offset only from the field's FieldOffset attribute, so it works only for
        /// explicit-layout value types. A reference type, a name GetField cannot find among public
        /// fields, or a field without the attribute each throw instead of returning.
        /// </summary>
        public int FieldOffset<T>(string fieldName)
        {
            if (!typeof(T).IsValueType) throw new ArgumentOutOfRangeException("T");

            FieldInfo fieldInfo = typeof(T).GetField(fieldName);
            if (fieldInfo == null) throw new ArgumentOutOfRangeException("fieldName");

            var attribs = fieldInfo.GetCustomAttributes(typeof(FieldOffsetAttribute), true);
            if (attribs.Length == 0) throw new ArgumentException();

            FieldOffsetAttribute fieldOffset = (FieldOffsetAttribute)attribs[0];
            return fieldOffset.Value;
        }

        public byte[] ToByteArray<T>(T source) where T : struct
        {
            // Alloc boxes source and pins the box, so the struct's contents must be blittable for
            // the pinned handle; Marshal.SizeOf(T) bytes are copied.
            GCHandle nHandle = GCHandle.Alloc(source, GCHandleType.Pinned);
            try
            {
                IntPtr pBuffer = nHandle.AddrOfPinnedObject();
                byte[] rtnByte = new byte[Marshal.SizeOf(typeof(T))];
                Marshal.Copy(pBuffer, rtnByte, 0, rtnByte.Length);
                return rtnByte;
            }
            finally
            {
                if (nHandle.IsAllocated)
                {
                    nHandle.Free();
                }
            }
        }

        public T ByteArrayToStructure<T>(byte[] bytes) where T : struct
        {
            // Pins the caller's array and marshals from its start, so bytes must hold at least
            // Marshal.SizeOf(T) bytes.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                if (handle.IsAllocated)
                    handle.Free();
            }
        }

        public T StructureFromByteArray<T>(byte[] source) where T : struct
        {
            T returnStructure = new T();
            object boxedStructure = returnStructure;
            // The struct is boxed once, so the pinned address and the value returned are the same
            // box. A shorter source fills only the first bytes and leaves the rest at default, and
            // extra source bytes are ignored.
            GCHandle nHandle = GCHandle.Alloc(boxedStructure,GCHandleType.Pinned);
            try
            {
                IntPtr pBuffer = nHandle.AddrOfPinnedObject();
                Marshal.Copy(source, 0, pBuffer, Math.Min(source.Length, Marshal.SizeOf(typeof(T))));
                return (T)boxedStructure;
            }
            finally
            {
                if (nHandle.IsAllocated)
                {
                    nHandle.Free();
                }
            }
        }

        public T[] StructureArrayFromByteArray<T>(byte[] source) where T : struct
        {
            // The element count is the number of whole records in source: 10 bytes of a 4-byte T
            // give 2 elements, and the last 2 bytes are ignored.
            T[] returnStructure = new T[source.Length / Marshal.SizeOf(typeof(T))];
            GCHandle nHandle = GCHandle.Alloc(returnStructure, GCHandleType.Pinned);
            try
            {
                IntPtr pBuffer = nHandle.AddrOfPinnedObject();
                Marshal.Copy(source, 0, pBuffer, returnStructure.Length * Marshal.SizeOf(typeof(T)));
                return returnStructure;
            }
            finally
            {
                if (nHandle.IsAllocated)
                {
                    nHandle.Free();
                }
            }
        }
        #endregion
    }
}
