/*
 * Pins the wire encodings of ByteBuffer (variable-length integers, little-endian numbers,
 * length-prefixed strings and in-place overwrites) and the protocol text grammar that
 * ProtocolResolver parses, including the line it reports for each kind of malformed input.
 */
using System;
using network.protocol;
using Xunit;

namespace Tests
{
    // The wire rules of ByteBuffer and the protocol text that ProtocolResolver reads.
    public class NetworkRulesTests
    {
        [Theory]
        [InlineData(127u, 1)]
        [InlineData(128u, 2)]
        [InlineData(uint.MaxValue, 5)]
        public void VcharTakesOneByteMoreAtEach7BitBoundary(uint value, int size)
        {
            // Each byte carries 7 bits, so 127 fits in one byte, 128 needs two and the 32 bits of
            // uint.MaxValue need five.
            ByteBuffer w = new ByteBuffer();
            w.WriteVchar(value);
            byte[] bytes = w.ToBytes();

            ByteBuffer r = new ByteBuffer(bytes);
            Assert.Equal(size, bytes.Length);
            Assert.Equal(value, r.ReadVchar());
            Assert.Equal(0, r.LeftSize());
        }

        [Fact]
        public void VcharIsLowBitsFirstWithHighBitOnAllButLast()
        {
            ByteBuffer w = new ByteBuffer();
            // 300 is 2 × 128 + 44: the low seven bits, 0x2C, with the high bit set give 0xAC, and
            // the remaining 2 is the last byte.
            w.WriteVchar(300);
            Assert.Equal(new byte[] { 0xAC, 0x02 }, w.ToBytes());
        }

        [Fact]
        public void NumbersAreLittleEndianAndStringsAreInt32LengthThenUtf8()
        {
            ByteBuffer w = new ByteBuffer();
            w.WriteUint(0x01020304);
            // The string is an int32 byte count (2 for é), then its UTF-8 bytes C3 A9, with no
            // terminator.
            w.WriteString("é");
            Assert.Equal(new byte[] { 4, 3, 2, 1, 2, 0, 0, 0, 0xC3, 0xA9 }, w.ToBytes());
        }

        [Fact]
        public void ReplaceOverwritesAtTheAbsolutePosition()
        {
            // As ProtocolReadWriter does for an array: reserve the length and count, fill them in after.
            ByteBuffer w = new ByteBuffer();
            w.WriteByte(0x09);
            // Positions come from the bytes written so far, so lengthPos is 1 and countPos is 5.
            int lengthPos = w.ToBytes().Length;
            w.WriteInt(0);
            int countPos = w.ToBytes().Length;
            w.WriteUint16(0);
            w.WriteByte(0x08);

            w.ReplaceUshort(countPos, 0x0A0B);
            w.ReplaceInt32(lengthPos, -2);

            // -2 becomes FE FF FF FF and 0x0A0B becomes 0B 0A, while the bytes around them keep
            // their values.
            Assert.Equal(new byte[] { 0x09, 0xFE, 0xFF, 0xFF, 0xFF, 0x0B, 0x0A, 0x08 }, w.ToBytes());
        }

        // Arrays, keys and structs are read back in ProtocolReadWriterTests.
        private const string Protocol = @"
# items of the bag
struct Item
    1 id     uint32
    2 name   string     # shown in the bag
end

message 102 ping
end
";

        [Fact]
        public void ProtocolTextSkipsCommentsAndABareMessageGetsEmptyStructs()
        {
            Group g = new ProtocolResolver().ParseProtocolString(Protocol);

            Assert.Equal(2, g.GetType("Item").IdFields.Count);
            Assert.Equal("ping", g.GetMsg((ushort)102).Name);
            // A message with no req or ret block still gets both types, named with .req and .ret
            // suffixes, each with no fields.
            Assert.Empty(g.GetType("ping.req").Fields);
            Assert.Empty(g.GetType("ping.ret").Fields);
        }

        [Theory]
        [InlineData("struct A\n 32 x int8\nend", 2)]                            // id past 31
        [InlineData("struct A\n 1 x int9\nend", 2)]                             // unknown type
        [InlineData("struct A\n 1 x int8\n 1 y int8\nend", 3)]                  // id twice
        [InlineData("message 5 a\n 1 x int8\nend", 2)]                          // field before req/ret
        [InlineData("struct A\n 1 x int8[] key=x\nend", 2)]                     // key on basic array
        [InlineData("struct B\n 1 x int8\nend\nstruct A\n 1 y B[] key=z\nend", 5)] // key not a field
        [InlineData("message 70000 a\nend", 1)]                                  // id past ushort
        [InlineData("\nstruct A\n 1 x int8\n", 2)]                              // no end
        public void MalformedLineIsRejectedWithItsNumber(string text, int line)
        {
            // Lines count from 1, blank ones included; an unclosed struct is reported at its
            // opening line, and a bad key at the field line that uses it.
            FormatException e = Assert.Throws<FormatException>(() => new ProtocolResolver().ParseProtocolString(text));
            Assert.StartsWith("protocol line " + line + ":", e.Message);
        }
    }
}
