/*
 * Builds a protocol description in the text format that ProtocolResolver parses, and encodes a Lua
 * table as the request of message 7 with ProtocolReadWriter.Req. It then decodes those bytes as
 * the reply into a new Lua table with RecvRet and checks every field. NetworkManager.Instance must
 * exist before the write. The same Group goes to both calls, so the two sides agree on field
 * numbers and types.
 */
using LuaInterface;
using network.protocol;
using Xunit;

namespace Tests
{
    // A request that ProtocolReadWriter.Req encodes from a Lua table decodes back through RecvRet.
    public class ProtocolReadWriterTests
    {
        // The .req and .ret share every field; the request has one more, which the reply skips.
        const string Fields = @"
    1 a int8
    2 b uint8
    3 c bool
    4 d int16
    5 e uint16
    6 f int32
    7 g uint32
    8 h int64
    9 i uint64
    10 j float
    11 k double
    12 s string
    13 nums int32[]
    14 items Item[] key=id
    15 best Item
    16 list Item[]
";

        /// <summary>
        /// Field 17 is appended only after req, so the encoded bytes carry one field that the ret
        /// definition has no slot for.
        /// </summary>
        const string Protocol = @"
struct Item
    1 id uint32
    2 name string
end
message 7 roundtrip
req" + Fields + @"    17 extra int32
ret" + Fields + @"end
";

        [Fact]
        public void RequestDecodesBackWithEveryTypeAndSkipsUnknownField()
        {
            // NetworkManager.Instance fills the wire types once, as the game does.
            Assert.NotNull(NetworkManager.Instance);
            Group group = new ProtocolResolver().ParseProtocolString(Protocol);
            LuaTable req = (LuaTable)LuaChunk.Run(@"return {
                a = -5, b = 200, c = true, d = -300, e = 60000, f = -70000, g = 4000000000,
                h = -5000000000, i = 9000000000, j = 1.5, k = 2.25, s = 'h\u{e9}llo',
                nums = {1, 2, 3}, items = {{id = 4, name = 'x'}, {id = 9, name = 'y'}},
                best = {id = 1, name = 'b'}, list = {{id = 2, name = 'p'}}, extra = 77 }")[0];

            ProtocolReadWriter rw = new ProtocolReadWriter();
            ByteBuffer wire = new ByteBuffer();
            rw.Req(7, wire, req, group);
            LuaTable ret = LuaManager.Lua.lua.NewTable();
            // The reply is read from a fresh buffer over the written bytes, not from the buffer
            // that was just written.
            rw.RecvRet(7, new ByteBuffer(wire.ToBytes()), ret, group);

            // Lua numbers come back as doubles, so even the int8 field compares as -5.0, and the
            // 64-bit values up to 9000000000 are exact in a double.
            Assert.Equal(-5.0, ret["a"]);
            Assert.Equal(200.0, ret["b"]);
            Assert.Equal(true, ret["c"]);
            Assert.Equal(-300.0, ret["d"]);
            Assert.Equal(60000.0, ret["e"]);
            Assert.Equal(-70000.0, ret["f"]);
            Assert.Equal(4000000000.0, ret["g"]);
            Assert.Equal(-5000000000.0, ret["h"]);
            Assert.Equal(9000000000.0, ret["i"]);
            Assert.Equal(1.5, ret["j"]);
            Assert.Equal(2.25, ret["k"]);
            Assert.Equal("h\u00e9llo", ret["s"]);
            Assert.Null(ret["extra"]);
            LuaTable nums = (LuaTable)ret["nums"];
            // nums has no key, so its elements sit at Lua indexes 1, 2 and 3.
            Assert.Equal(new object[] { 1.0, 2.0, 3.0 }, new object[] { nums[1], nums[2], nums[3] });
            LuaTable items = (LuaTable)ret["items"];
            // Because items is keyed by id, its entries are found at 4 and 9 rather than at 1 and
            // 2.
            Assert.Equal("x", ((LuaTable)items[4])["name"]);
            Assert.Equal("y", ((LuaTable)items[9])["name"]);
            Assert.Equal("b", ((LuaTable)ret["best"])["name"]);
            // list has no key, so its single Item sits at index 1 and its id comes back as 2.0.
            Assert.Equal(2.0, ((LuaTable)((LuaTable)ret["list"])[1])["id"]);
        }
    }
}
