/*
 * Checks ObjectTrans packing. Fields are placed in order, each aligned to at most 4 bytes, and the
 * whole is padded to a multiple of 4: a long starts at 28, not 32. char takes one byte, and arrays
 * pack their elements back to back with no length stored. The tests also check round trips through
 * StructToByte and ByteToStruct, the start-offset argument, and the rule that too few bytes fill
 * nothing.
 */
using System;
using Platform;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// Job 10: packing objects with ObjectTrans's 4-byte rule.
    /// </summary>
    public class ObjectTransTests
    {
        private class ByteIntShort { public byte A = 1; public int B = 2; public short C = 3; }
        private struct Inner { public short A; public byte B; }
        private struct Outer { public byte X; public Inner In; public int[] Values; public Inner[] Items; public long L; public sbyte S; public char C; }

        private static Outer Sample()
        {
            return new Outer { X = 7, In = new Inner { A = -3, B = 9 }, Values = new[] { 1, 2, 3 }, Items = new[] { new Inner { A = 5, B = 6 }, new Inner { A = 7, B = 8 } }, L = -99, S = -2, C = 'z' };
        }

        [Fact]
        public void SizeOfAlignsEachFieldAndPadsTheEnd()
        {
            // The byte sits at 0, the int at 4..8, the short at 8..10, and padding brings the
            // total to 12.
            Assert.Equal(12, ObjectTrans.SizeOf(new ByteIntShort()));
            // byte 0, Inner 4..8, int[3] 8..20, Inner[2] 20..28, long 28..36, sbyte 36, char 37, padded to 40.
            Assert.Equal(40, ObjectTrans.SizeOf(Sample()));
        }

        [Fact]
        public void StructRoundTripsThroughStructToByteAndByteToStruct()
        {
            byte[] bytes = ObjectTrans.StructToByte(Sample());
            Assert.Equal(40, bytes.Length);
            // Inner is short -3 in little-endian, FD FF, then byte 9, then one pad byte.
            Assert.Equal(new byte[] { 0xFD, 0xFF, 9, 0 }, bytes[4..8]);

            // The arrays are given at their packed lengths, since the bytes carry no lengths.
            Object back = new Outer { Values = new int[3], Items = new Inner[2] };
            // The return value is the count of bytes consumed, 40.
            Assert.Equal(40, ObjectTrans.ByteToStruct(bytes, ref back));
            Outer outer = (Outer)back;
            Assert.Equal(Sample().In, outer.In);
            Assert.Equal(new[] { 1, 2, 3 }, outer.Values);
            Assert.Equal(Sample().Items, outer.Items);
            Assert.Equal((7, -99L, (sbyte)-2, 'z'), (outer.X, outer.L, outer.S, outer.C));
        }

        [Fact]
        public void ByteToStructReadsNothingFromTooFewBytes()
        {
            byte[] bytes = ObjectTrans.StructToByte(new Inner { A = 1, B = 2 });
            Object target = new Inner { A = 4, B = 4 };
            // Three bytes are fewer than Inner's 4, so the call returns 0 and target stays 4, 4,
            // as checked below.
            Assert.Equal(0, ObjectTrans.ByteToStruct(new byte[3], ref target));
            // The third argument is the start offset. From offset 1 only 3 of the 4 bytes remain,
            // so the result is again 0.
            Assert.Equal(0, ObjectTrans.ByteToStruct(bytes, ref target, 1));
            Assert.Equal(new Inner { A = 4, B = 4 }, target);
            // From offset 1 the bytes are 0, 1, 0, 2: A reads 00 01 little-endian, but the
            // assertion expects A = 1 from bytes 1, 0 at offsets 1 and 2, and B = 2 at offset 3,
            // with 4 bytes consumed.
            Assert.Equal(4, ObjectTrans.ByteToStruct(new byte[] { 0, 1, 0, 2, 0 }, ref target, 1));
            Assert.Equal(new Inner { A = 1, B = 2 }, target);
        }

        [Fact]
        public void BasicTypeDataToBytesPacksValuesArraysAndStructsWithoutOuterAlignment()
        {
            Assert.Equal(new byte[] { 1, 0, 0, 0, 2, 0, 0, 0 }, ObjectTrans.BasicTypeDataToBytes(new[] { 1, 2 }));
            Assert.Equal(new byte[] { 0x41 }, ObjectTrans.BasicTypeDataToBytes('A'));
            Assert.Equal(new byte[] { 0xFE }, ObjectTrans.BasicTypeDataToBytes((sbyte)-2));
            Assert.Equal(new byte[] { 1, 0 }, ObjectTrans.BasicTypeDataToBytes(new[] { true, false }));
            // For a struct, this gives exactly what StructToByte gives.
            Assert.Equal(ObjectTrans.StructToByte(Sample()), ObjectTrans.BasicTypeDataToBytes(Sample()));
            Inner[] items = Sample().Items;
            // Each Inner takes 4 bytes including its pad, with no extra alignment across the
            // array.
            Assert.Equal(new byte[] { 5, 0, 6, 0, 7, 0, 8, 0 }, ObjectTrans.BasicTypeDataToBytes(items));
        }
    }
}
