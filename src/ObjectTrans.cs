/*
 * Converts plain values, arrays and objects to and from byte arrays by reflecting over their
 * instance fields and laying them out as a sequential record packed to 4 bytes. SizeOf,
 * StructToByte and ByteToStruct walk the fields in the same order and repeat the same alignment
 * steps, so the offsets each computes agree, and a change to one has to be made in all three. Each
 * field is sized by typesize, and a result of 0 sends it down the nested-object path, which
 * recurses through SizeOf, StructToByte or ByteToStruct. DataToByte and ByteToData handle one
 * field at a time in the machine's byte order, as BitConverter gives it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Collections;

namespace Platform
{
    public class ObjectTrans
    {
        /// <summary>
        /// Gives the byte count that one value of type t takes in this layout, using the element
        /// type for arrays. char counts as 1 byte here, and any type not listed, such as a struct,
        /// class or string, gives 0, which callers read as "size it as a nested object".
        /// </summary>
        public static int typesize(Type t)
        {
            if (t.IsArray)
            {
                t = t.GetElementType();
            }
            int rtn = 0;
            if (t.Equals(typeof(int)))
                rtn = 4;
            else if (t.Equals(typeof(short)))
                rtn = 2;
            else if (t.Equals(typeof(long)))
                rtn = 8;
            else if (t.Equals(typeof(uint)))
                rtn = 4;
            else if (t.Equals(typeof(ushort)))
                rtn = 2;
            else if (t.Equals(typeof(ulong)))
                rtn = 8;
            else if (t.Equals(typeof(double)))
                rtn = 8;
            else if (t.Equals(typeof(float)))
                rtn = 4;
            else if (t.Equals(typeof(char)))
                rtn = 1;
            else if (t.Equals(typeof(byte)))
                rtn = 1;
            else if (t.Equals(typeof(sbyte)))
                rtn = 1;
            else if (t.Equals(typeof(bool)))
                rtn = 1;
            return rtn;
        }


        /// <summary>
        /// Returns the current element count of an array field, or 1 for any other field, and the
        /// walkers multiply each field's element size by it. An array field therefore has to hold a
        /// non-null array already sized to the length wanted in the bytes.
        /// </summary>
        private static int GetArraySize(FieldInfo fldInfo, object obj)
        {
            Type t = fldInfo.FieldType;
            if (t.IsArray)
            {
                IList o = (IList)fldInfo.GetValue(obj);
                return o.Count;
            }
            return 1;
        }

        /// <summary>
        /// Reads one field's value from data starting at pos and returns it for the caller to store
        /// with SetValue. For an array it fills the existing array in place, ArraySize elements,
        /// and returns the same reference. For a single value it returns a new boxed value read at
        /// pos.
        /// </summary>
        private static object ByteToData(byte[] data, int pos, object objs, int ArraySize)
        {
            Type t = objs.GetType();
            if (t.IsArray)
            {
                t = t.GetElementType();
                // Elements are spaced by their type's size, so the third int (n is 2) is read at
                // pos + 8.
                for (int n =0;n< ArraySize; n++)
                {
                    if (t.Equals(typeof(int)))
                        ((int[])objs)[n] = BitConverter.ToInt32(data, pos + n * 4);
                    else if (t.Equals(typeof(short)))
                        ((short[])objs)[n] = BitConverter.ToInt16(data, pos + n * 2);
                    else if (t.Equals(typeof(long)))
                        ((long[])objs)[n] = BitConverter.ToInt64(data, pos + n * 8);
                    else if (t.Equals(typeof(uint)))
                        ((uint[])objs)[n] = BitConverter.ToUInt32(data, pos + n * 4);
                    else if (t.Equals(typeof(ushort)))
                        ((ushort[])objs)[n] = BitConverter.ToUInt16(data, pos + n * 2);
                    else if (t.Equals(typeof(ulong)))
                        ((ulong[])objs)[n] = BitConverter.ToUInt64(data, pos + n * 8);
                    else if (t.Equals(typeof(double)))
                        ((double[])objs)[n] = BitConverter.ToDouble(data, pos + n * 8);
                    else if (t.Equals(typeof(float)))
                        ((float[])objs)[n] = BitConverter.ToSingle(data, pos + n * 4);
                    else if (t.Equals(typeof(char)))
                        ((char[])objs)[n] = (char)data[pos + n];
                    else if (t.Equals(typeof(byte)))
                        ((byte[])objs)[n] = (data[pos + n]);
                    else if (t.Equals(typeof(sbyte)))
                        ((byte[])objs)[n] = (data[pos + n]);
                    else if (t.Equals(typeof(bool)))
                        ((bool[])objs)[n] = BitConverter.ToBoolean(data, pos + n);
                    else
                    {
                        // Each nested element is read at pos + size * n, which assumes all
                        // elements share the size of the one being read. For a struct array the
                        // IList indexer hands back a boxed copy, so the filled copy has to be
                        // written back through obj[n], or the array keeps its old contents.
                        IList obj = (IList)objs;
                        int size = SizeOf(obj[n]);
                        object tmp = obj[n];
                        ByteToStruct(data, ref tmp, pos + size * n);
                        obj[n] = tmp;
                    }

                }
            }
            else
            {
                // A single value comes back as a new boxed value. char takes one byte, as in
                // typesize, and bool is true for any nonzero byte.
                if (t.Equals(typeof(int)))
                    objs = BitConverter.ToInt32(data, pos);
                else if (t.Equals(typeof(short)))
                    objs = BitConverter.ToInt16(data, pos);
                else if (t.Equals(typeof(long)))
                    objs = BitConverter.ToInt64(data, pos);
                else if (t.Equals(typeof(uint)))
                    objs = BitConverter.ToUInt32(data, pos);
                else if (t.Equals(typeof(ushort)))
                    objs = BitConverter.ToUInt16(data, pos);
                else if (t.Equals(typeof(ulong)))
                    objs = BitConverter.ToUInt64(data, pos);
                else if (t.Equals(typeof(double)))
                    objs = BitConverter.ToDouble(data, pos);
                else if (t.Equals(typeof(float)))
                    objs = BitConverter.ToSingle(data, pos);
                else if (t.Equals(typeof(char)))
                    objs = data[pos];
                else if (t.Equals(typeof(byte)))
                    objs = data[pos];
                else if (t.Equals(typeof(sbyte)))
                    objs = (sbyte)data[pos];
                else if (t.Equals(typeof(bool)))
                    objs = BitConverter.ToBoolean(data, pos);
                else
                    ByteToStruct(data, ref objs, pos);
            }
            // Arrays return as the same array, filled in place. Single values and nested objects
            // return as the boxed result, which the caller has to store.
            return objs;
        }

        /// <summary>
        /// Writes one field's value into data at pos and mirrors ByteToData. data must already be
        /// long enough, which StructToByte ensures by sizing it with SizeOf. The return value is
        /// always 0.
        /// </summary>
        private static int DataToByte(byte[] data, int pos, object objs, int ArraySize)
        {
            Type t = objs.GetType();

            if (t.IsArray)
            {
                t = t.GetElementType();
                // Element n goes at pos + n times the element size, the same spacing ByteToData
                // reads with.
                for (int n =0; n < ArraySize;n++ )
                {
                    if (t.Equals(typeof(int)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((int[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 4);
                    }
                    else if (t.Equals(typeof(short)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((short[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 2);
                    }
                    else if (t.Equals(typeof(long)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((long[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 8);
                    }
                    else if (t.Equals(typeof(uint)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((uint[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 4);
                    }
                    else if (t.Equals(typeof(ushort)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((ushort[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 2);
                    }
                    else if (t.Equals(typeof(ulong)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((ulong[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 8);
                    }
                    else if (t.Equals(typeof(double)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((double[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 8);
                    }
                    else if (t.Equals(typeof(float)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((float[])objs)[n]);
                        tmp.CopyTo(data, pos + n * 4);
                    }
                    else if (t.Equals(typeof(char)))
                    {
                        // Convert.ToByte throws OverflowException for a char above 255, so char
                        // arrays may only hold single-byte characters.
                        char[] cdata = (char[])objs;
                        data[pos + n] = Convert.ToByte((cdata[n]));
                    }
                    else if (t.Equals(typeof(byte)))
                        data[pos + n] = ((byte[])objs)[n];
                    else if (t.Equals(typeof(sbyte)))
                        data[pos + n] = ((byte[])objs)[n];
                    else if (t.Equals(typeof(bool)))
                    {
                        // BitConverter.GetBytes(bool) yields one byte: 1 for true, 0 for false.
                        byte[] tmp = BitConverter.GetBytes(((bool[])objs)[n]);
                        tmp.CopyTo(data, pos + n);
                    }
                    else
                    {
                        // An array of nested objects is written all at once on the first pass.
                        // Each element is packed right after the one before at its own
                        // StructToByte length, and the method returns before the outer loop
                        // continues.
                        IList obj = (IList)objs;
                        int index = 0;
                        for (int i = 0; i < obj.Count; i++)
                        {
                            byte[] btmp = StructToByte(obj[i]);
                            btmp.CopyTo(data, pos + index);
                            index += btmp.GetLength(0);
                        }
                        return 0;
                    }
                }
            }
            else
            {
                if (t.Equals(typeof(int)))
                {
                    byte[] tmp = BitConverter.GetBytes((int)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(short)))
                {
                    byte[] tmp = BitConverter.GetBytes((short)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(long)))
                {
                    byte[] tmp = BitConverter.GetBytes((long)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(uint)))
                {
                    byte[] tmp = BitConverter.GetBytes((uint)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(ushort)))
                {
                    byte[] tmp = BitConverter.GetBytes((ushort)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(ulong)))
                {
                    byte[] tmp = BitConverter.GetBytes((ulong)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(double)))
                {
                    byte[] tmp = BitConverter.GetBytes((double)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(float)))
                {
                    byte[] tmp = BitConverter.GetBytes((float)objs);
                    tmp.CopyTo(data, pos);
                }
                else if (t.Equals(typeof(char)))
                {
                    // GetBytes(char) yields two bytes in machine order and only the first is kept,
                    // which on a little-endian machine is the low byte.
                    byte[] tmp = BitConverter.GetBytes((char)objs);
                    data[pos] = tmp[0];
                }
                else if (t.Equals(typeof(byte)))
                    data[pos] = ((byte)objs);
                else if (t.Equals(typeof(sbyte)))
                    data[pos] = ((byte)(sbyte)objs);
                else if (t.Equals(typeof(bool)))
                {
                    byte[] tmp = BitConverter.GetBytes((bool)objs);
                    tmp.CopyTo(data, pos);
                }
                else
                {
                    // A nested object is serialised with its own padding by StructToByte and
                    // copied in at pos.
                    byte[] tmp = StructToByte(objs);
                    tmp.CopyTo(data, pos);
                }
            }
            return 0;
        }

        /// <summary>
        /// Computes the byte length of objs as a record packed to 4. Each field is aligned to its
        /// own size, capped at 4, then takes its size times its element count, and the total is
        /// rounded up to the largest alignment seen. Example with fields byte, int, short: the byte
        /// sits at 0; the int is pushed to 4 and ends at 8; the short sits at 8 and ends at 10; the
        /// largest alignment, 4, rounds 10 up to 12.
        /// </summary>
        public static int SizeOf(object objs)
        {
            int pos = 0;
            int pack = 4;
            int emod = 0;
            int alignSize = 0;
            int max = 0;
            int arraySize = 1;
            // Private and public instance fields are all counted, in the order GetFields returns
            // them, and static fields are skipped.
            foreach (FieldInfo fld in objs.GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
            {
                //取得結構成員的大小
                int tmpSize = typesize(fld.FieldType);
                // A nested-object field is sized by a recursive SizeOf. For an array of them only
                // the first element is measured, so such an array needs at least one element, and
                // that element size also serves as its alignment before the cap.
                if (tmpSize == 0)
                {
                    if (fld.FieldType.IsArray)
                    {
                        IList obj = (IList)fld.GetValue(objs);
                        tmpSize = SizeOf(obj[0]);
                    }
                    else
                        tmpSize = SizeOf(fld.GetValue(objs));
                }
                alignSize = tmpSize;
                arraySize = GetArraySize(fld, objs);

                // With the cap, 8-byte values and nested objects of 4 bytes or more align to 4, a
                // 2-byte field aligns to 2, and a 1-byte field needs no padding.
                if (alignSize > pack)
                {
                    alignSize = pack;
                }
                // max keeps the largest alignment for the final rounding, so objs needs at least
                // one instance field, or max stays 0 for the modulo below.
                if (alignSize > max)
                {
                    max = alignSize;
                }

                // Pads pos up to the next multiple of alignSize: pos 5 with alignSize 4 gives emod
                // 1 and moves pos to 8.
                emod = pos % alignSize;
                if (emod != 0)
                {
                    pos = pos + (alignSize - emod);
                }
                // A nested object adds its whole padded SizeOf here, even when its alignment was
                // capped at 4.
                pos = pos + tmpSize * arraySize;
            }

            // The rounded total is the length StructToByte returns and the step ByteToData and
            // DataToByte use between nested array elements, so changing the rounding moves every
            // later element.
            emod = pos % max;
            if (emod != 0)
            {
                pos = pos + (max - emod);
            }
            return pos;
        }

        /// <summary>
        /// Serialises objs into a new buffer of SizeOf(objs) bytes by walking the fields exactly as
        /// SizeOf does and writing each one with DataToByte at its aligned offset. Gaps between
        /// fields and the trailing pad are never written, so they stay zero, as a new byte array
        /// starts zeroed.
        /// </summary>
        public static byte[] StructToByte(object objs)
        {
            int TotalSize = SizeOf(objs);
            byte[] rtnBytes = new byte[TotalSize];
            int pos = 0;
            int pack = 4;
            int emod = 0;
            int alignSize = 0;
            int arraySize = 1;

            foreach (FieldInfo fld in objs.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
            {
                int tmpSize = typesize(fld.FieldType);
                if (tmpSize == 0)
                {
                    if (fld.FieldType.IsArray)
                    {
                        IList obj = (IList)fld.GetValue(objs);
                        tmpSize = SizeOf(obj[0]);
                    }
                    else
                        tmpSize = SizeOf(fld.GetValue(objs));
                }
                alignSize = tmpSize;
                arraySize = GetArraySize(fld, objs);

                if (alignSize > pack)
                { alignSize = pack; }
                emod = pos % alignSize;

                if (emod != 0)
                {
                    pos = pos + (alignSize - emod);
                }
                // arraySize comes from the field's current array, so every element it holds is
                // written.
                DataToByte(rtnBytes, pos, fld.GetValue(objs), arraySize);
                pos = pos + tmpSize * arraySize;
            }
            return rtnBytes;
        }

        /// <summary>
        /// Fills objs from the start of Data, with the same result and rules as the overload that
        /// takes StartIndex.
        /// </summary>
        public static int ByteToStruct(byte[] Data, ref Object objs)
        {
            return ByteToStruct(Data, ref objs, 0);
        }
        /// <summary>
        /// Fills the fields of objs from Data starting at StartIndex and returns SizeOf(objs), or 0
        /// if Data holds fewer than that many bytes from StartIndex.
        /// </summary>
        public static int ByteToStruct(byte[] Data, ref Object objs, int StartIndex)
        {
            int Datalen = Data.GetLength(0);
            // The size comes from objs as it is now, so array fields must already hold arrays of
            // the intended length, and nested objects must be allocated before the call.
            int size = SizeOf(objs);
            if (Datalen < StartIndex + size)
            {
                /* 大小不符--結構長度至少需大於實際長度 */
                return 0;
            }

            int pos = 0;
            int pack = 4;
            int emod = 0;
            int alignSize = 0;
            int tmpSize = 0;
            int arraySize = 1;
            // objs is a boxed object and SetValue writes into that box, so a caller passing a
            // boxed struct reads the filled values back from objs, not from the struct it boxed.
            foreach (FieldInfo fld in objs.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
            {
                tmpSize = typesize(fld.FieldType);
                if (tmpSize == 0)
                {
                    if (fld.FieldType.IsArray)
                    {
                        IList obj = (IList)fld.GetValue(objs);
                        tmpSize = SizeOf(obj[0]);
                    }
                    else
                        tmpSize = SizeOf(fld.GetValue(objs));
                }
                alignSize = tmpSize;
                arraySize = GetArraySize(fld, objs);

                if (alignSize > pack)
                { alignSize = pack; }
                emod = pos % alignSize;

                if (emod != 0)
                {
                    pos = pos + (alignSize - emod);
                }


                // Every field is read at pos plus StartIndex, which shifts the whole layout as a
                // block: with StartIndex 16, an int at layout offset 4 is read from byte 20.
                fld.SetValue(objs, ByteToData(Data, pos + StartIndex, fld.GetValue(objs), arraySize));
                pos = pos + tmpSize * arraySize;
            }
            // Returns the full padded size, which a caller can add to StartIndex to reach the next
            // record.
            return size;
        }





        /// <summary>
        /// Packs a plain value, a plain array, a struct or an array of structs with no outer
        /// alignment. The buffer size comes from typesize; for a struct, or an array of structs,
        /// it comes from SizeOf instead.
        /// </summary>
        public static byte[] BasicTypeDataToBytes(object objs)
        {
            int pos = 0;
            byte[] rtnBytes;
            int TotalSize = 0;
            int arrSize = 0;

            Type t = objs.GetType();
            if (t.IsArray)
            {
                Array Aobjs = (Array)objs;
                arrSize = Aobjs.Length;
                t = t.GetElementType();
                // The buffer is the element size times the count, with no padding, so a ushort[3]
                // gives 6 bytes. For a nested-object element typesize is 0, so this buffer is
                // empty and is replaced below.
                TotalSize = typesize(t) * arrSize;
                rtnBytes = new byte[TotalSize];

                for (int n = 0; n < arrSize; n++)
                {
                    if (t.Equals(typeof(int)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((int[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 4);
                    }
                    else if (t.Equals(typeof(short)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((short[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 2);
                    }
                    else if (t.Equals(typeof(long)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((long[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 8);
                    }
                    else if (t.Equals(typeof(uint)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((uint[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 4);
                    }
                    else if (t.Equals(typeof(ushort)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((ushort[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 2);
                    }
                    else if (t.Equals(typeof(ulong)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((ulong[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 8);
                    }
                    else if (t.Equals(typeof(double)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((double[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 8);
                    }
                    else if (t.Equals(typeof(float)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((float[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n * 4);
                    }
                    else if (t.Equals(typeof(char)))
                    {
                        char[] cdata = (char[])objs;
                        rtnBytes[pos + n] = Convert.ToByte((cdata[n]));
                    }
                    else if (t.Equals(typeof(byte)))
                        rtnBytes[pos + n] = ((byte[])objs)[n];
                    else if (t.Equals(typeof(sbyte)))
                        rtnBytes[pos + n] = ((byte[])objs)[n];
                    else if (t.Equals(typeof(bool)))
                    {
                        byte[] tmp = BitConverter.GetBytes(((bool[])objs)[n]);
                        tmp.CopyTo(rtnBytes, pos + n);
                    }
                    else
                    {
                        // An array of nested objects is sized as the first element's SizeOf times
                        // the count, filled one element after another with StructToByte, and
                        // returned on the first pass of the outer loop. An empty array never
                        // reaches this point and yields an empty buffer.
                        IList obj = (IList)objs;
                        rtnBytes = new byte[SizeOf(obj[0]) * obj.Count];
                        int index = 0;
                        for (int i = 0; i < obj.Count; i++)
                        {
                            byte[] btmp = StructToByte(obj[i]);
                            btmp.CopyTo(rtnBytes, pos + index);
                            index += btmp.GetLength(0);
                        }
                        return rtnBytes;
                    }
                }
            }
            else
            {
                // A single value gets a buffer of its typesize, 1 byte for char. A nested object
                // gets 0 here, and StructToByte's buffer replaces it.
                TotalSize = typesize(t);
                rtnBytes = new byte[TotalSize];

                if (t.Equals(typeof(int)))
                {
                    byte[] tmp = BitConverter.GetBytes((int)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(short)))
                {
                    byte[] tmp = BitConverter.GetBytes((short)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(long)))
                {
                    byte[] tmp = BitConverter.GetBytes((long)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(uint)))
                {
                    byte[] tmp = BitConverter.GetBytes((uint)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(ushort)))
                {
                    byte[] tmp = BitConverter.GetBytes((ushort)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(ulong)))
                {
                    byte[] tmp = BitConverter.GetBytes((ulong)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(double)))
                {
                    byte[] tmp = BitConverter.GetBytes((double)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(float)))
                {
                    byte[] tmp = BitConverter.GetBytes((float)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else if (t.Equals(typeof(char)))
                {
                    byte[] tmp = BitConverter.GetBytes((char)objs);
                    rtnBytes[pos] = tmp[0];
                }
                else if (t.Equals(typeof(byte)))
                    rtnBytes[pos] = ((byte)objs);
                else if (t.Equals(typeof(sbyte)))
                    rtnBytes[pos] = ((byte)(sbyte)objs);
                else if (t.Equals(typeof(bool)))
                {
                    byte[] tmp = BitConverter.GetBytes((bool)objs);
                    tmp.CopyTo(rtnBytes, pos);
                }
                else
                {
                    rtnBytes = StructToByte(objs);
                }

            }

            return rtnBytes;
        }

    }
}
