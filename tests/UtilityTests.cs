/*
 * Checks the struct and byte conversions of Utility.Instance: round trips, field offsets read from
 * an explicit layout, and input that is too short or not a whole number of elements. Two private
 * structs supply a default layout and an explicit one.
 */
using System;
using System.Runtime.InteropServices;
using Platform;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// Job 11: structs and bytes through Utility.Instance.
    /// </summary>
    public class UtilityTests
    {
        /// <summary>
        /// A short then a byte; with 2-byte alignment the struct takes 4 bytes, and the last one is
        /// padding.
        /// </summary>
        private struct Pair { public short A; public byte B; }

        [StructLayout(LayoutKind.Explicit)]
        private struct Packet { [FieldOffset(0)] public int Id; [FieldOffset(6)] public short Length; }

        [Fact]
        public void StructRoundTripsThroughToByteArrayAndByteArrayToStructure()
        {
            byte[] bytes = Utility.Instance.ToByteArray(new Pair { A = 300, B = 4 });
            // 300 is 0x012C, stored little-endian as 2C 01, then B, then the zero padding byte.
            Assert.Equal(new byte[] { 0x2C, 0x01, 4, 0 }, bytes);
            Assert.Equal(new Pair { A = 300, B = 4 }, Utility.Instance.ByteArrayToStructure<Pair>(bytes));
        }

        [Fact]
        public void OffsetsComeFromTheLayoutAndUnknownFieldsAreRefused()
        {
            // offsetOf adds the field offset to the base, 100 + 6 = 106; an unknown name gives -1
            // instead of throwing.
            Assert.Equal(106, Utility.Instance.offsetOf<Packet>(100, "Length"));
            Assert.Equal(-1, Utility.Instance.offsetOf<Packet>(100, "Unknown"));
            Assert.Equal(6, Utility.Instance.FieldOffset<Packet>("Length"));
            Assert.Throws<ArgumentOutOfRangeException>(() => Utility.Instance.FieldOffset<Packet>("Unknown"));
            // Pair has no FieldOffset attributes, and FieldOffset is expected to throw
            // ArgumentException for it.
            Assert.Throws<ArgumentException>(() => Utility.Instance.FieldOffset<Pair>("A"));
        }

        [Fact]
        public void ShortInputLeavesDefaultsAndLeftoverBytesAreDropped()
        {
            // Two bytes fill only A (0x0101 = 257); B keeps its default of 0.
            Assert.Equal(new Pair { A = 257 }, Utility.Instance.StructureFromByteArray<Pair>(new byte[] { 1, 1 }));
            // Ten bytes hold two 4-byte ints; the last two bytes are ignored.
            Assert.Equal(new[] { 1, 2 }, Utility.Instance.StructureArrayFromByteArray<int>(new byte[] { 1, 0, 0, 0, 2, 0, 0, 0, 9, 9 }));
        }
    }
}
