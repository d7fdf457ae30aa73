/*
 * Encodes Lua tables into a tagged binary form and decodes it back, guided by a Group schema. Each
 * field is written as a one-byte key, with the field id shifted left 3 and the wire type in the
 * low 3 bits, followed by either a fixed-size scalar or a 4-byte length and its content. Arrays
 * also carry a 2-byte element count. Req walks the Lua table through WriteCustom, WriteField and
 * WriteOneVal, recursing into nested structs; RecvRet reverses the walk through ReadCustom,
 * ReadField and ReadOneValue, using lengths to skip unknown field ids.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;


namespace network.protocol
{
    public class ProtocolReadWriter
    {
        /// <summary>
        /// Filled by Init; "string" is absent, so string fields get a WT_LENGTH_DELIMI key.
        /// </summary>
        static public Dictionary<string, KeyValuePair<WireType, int>> DataTypeInfo = new Dictionary<string, KeyValuePair<WireType, int>>();
        /// <summary>
        /// Only its keys are consulted here, as the set of scalar type names; any other type is
        /// looked up as a struct.
        /// </summary>
        static public Dictionary<string, ProtocolReadFunc> TypeValReadFuncs = new Dictionary<string, ProtocolReadFunc>()
        {
            { "int8", null }, { "uint8", null }, { "bool", null }, { "int16", null }, { "uint16", null }, { "int32", null }, { "uint32", null }, { "int64", null }, { "uint64", null }, { "float", null }, { "double", null }, { "string", null },
        };

        /// <summary>
        /// Stored in the low 3 bits of each key byte.
        /// </summary>
        public enum WireType
        {
            WT_SMALL_NUMBER,          // 固定1个字节
            WT_MIDDLE_NUMBER,         // 固定2个字节
            WT_BIG_NUMBER,            // 固定4个字节
            WT_SUPER_NUMBER,          // 固定8个字节
            WT_LENGTH_DELIMI,         // 4个字节长度 + 具体数据
        };

        public delegate void ProtocolReadFunc(ByteBuffer buffer);
        public delegate void ProtocolWriteFunc(ByteBuffer buffer);

        public ProtocolReadWriter()
        {
        }

        public void Init()
        {
            DataTypeInfo.Add("int8", new KeyValuePair<WireType, int>(WireType.WT_SMALL_NUMBER, 1));
            DataTypeInfo.Add("uint8", new KeyValuePair<WireType, int>(WireType.WT_SMALL_NUMBER, 1));
            DataTypeInfo.Add("bool", new KeyValuePair<WireType, int>(WireType.WT_SMALL_NUMBER, 1));
            DataTypeInfo.Add("int16", new KeyValuePair<WireType, int>(WireType.WT_MIDDLE_NUMBER, 2));
            DataTypeInfo.Add("uint16", new KeyValuePair<WireType, int>(WireType.WT_MIDDLE_NUMBER, 2));
            DataTypeInfo.Add("int32", new KeyValuePair<WireType, int>(WireType.WT_BIG_NUMBER, 4));
            DataTypeInfo.Add("uint32", new KeyValuePair<WireType, int>(WireType.WT_BIG_NUMBER, 4));
            DataTypeInfo.Add("int64", new KeyValuePair<WireType, int>(WireType.WT_SUPER_NUMBER, 8));
            DataTypeInfo.Add("uint64", new KeyValuePair<WireType, int>(WireType.WT_SUPER_NUMBER, 8));
            DataTypeInfo.Add("float", new KeyValuePair<WireType, int>(WireType.WT_BIG_NUMBER, 4));
            DataTypeInfo.Add("double", new KeyValuePair<WireType, int>(WireType.WT_SUPER_NUMBER, 8));
        }

        // 编码成协议
        public void Req(UInt16 code, ByteBuffer buff, LuaTable reader, Group group)
        {
            Msg msg = group.GetMsg(code);
            Struct st = group.GetType(msg.Name + ".req");
            WriteCustom(reader, buff, st, group);
        }

        // 自定义结构编码
        private void WriteCustom(LuaTable reader, ByteBuffer buff, Struct st, Group group, Field fieldParent = null, bool isTableObject = false)
        {

            // Fields are written in Lua key enumeration order, not schema order, which works
            // because the decoder matches by id; keys not in the struct are dropped, and fields
            // missing from the table are simply absent.
            foreach (var key in reader.Keys)
            {
                string keyName = key.ToString();
                Field field = st.GetField( keyName );
                if (field == null)
                {
                    continue;
                }

                WriteField(reader, buff, group, field);
            }
        }

        // 编码一个字段
        private void WriteField(LuaTable reader, ByteBuffer buff, Group group, Field field)
        {
            WriteOneKey(field, buff);

            if (field.IsArray)
            {
                // 数组编码
                // 预留数据长度
                int lengthPos = buff.ToBytes().Length;
                buff.WriteInt(0);
                // 元素个数,根据实际个数重写
                int countPos = buff.ToBytes().Length;
                buff.WriteUint16(0);
                UInt16 elementCount = 0;

                // 编码所有元素
                LuaTable tbDataBuf = (LuaTable)reader[field.Name];
                foreach (var index in tbDataBuf.Keys)
                {
                    // Lua array indices arrive as doubles; only the element values are written,
                    // not their indices.
                    WriteOneVal(tbDataBuf, buff, field, group, (double)index, true);
                    elementCount++;
                }

                // Counts everything after the length field, including the 2-byte count: three
                // int32 elements give 2 + 12 = 14.
                int arrayLength = buff.ToBytes().Length - lengthPos - 4; //第一个记录一个字段的长度, 后面4个字节保留数组的总长度
                // 置入元素总数
                buff.ReplaceUshort(countPos, elementCount);
                // 置入数组总长度
                buff.ReplaceInt32(lengthPos, arrayLength);
            }
            else
            {
                this.WriteOneVal(reader, buff, field, group);
            }
        }

        // 编码一个值
        private void WriteOneVal(LuaTable reader, ByteBuffer buff, Field field, Group group, double key = 0, bool isArray = false)
        {
            object val = null;
            // 根据基础类型写协议
            if (!isArray)
            {
                // Lua numbers arrive as double, hence the (double) unboxing before each narrowing
                // cast below.
                val = reader[field.Name];
            }
            else
            {
                val = reader[key];
            }

            if (TypeValReadFuncs.ContainsKey(field.Type))
            {
                switch (field.Type)
                {
                    case "int8":
                        // Goes through short so negative values wrap: -1 becomes short -1, then
                        // byte 255.
                        buff.WriteByte((byte)(short)(double)val);
                        break;
                    case "uint8":
                        buff.WriteByte((byte)(ushort)(double)val);
                        break;
                    case "bool":
                        if ((Boolean)val)
                        {
                            buff.WriteByte(1);
                        }
                        else
                        {
                            buff.WriteByte(0);
                        }
                        break;
                    case "int16":
                        buff.WriteInt16((short)(double)val);
                        break;
                    case "uint16":
                        buff.WriteUint16((UInt16)(double)val);
                        break;
                    case "int32":
                        buff.WriteInt((int)(double)val);
                        break;
                    case "uint32":
                        buff.WriteUint((uint)(double)val);
                        break;
                    case "int64":
                        buff.WriteLong((Int64)(double)val);
                        break;
                    case "uint64":
                        buff.WriteUlong((UInt64)(double)val);
                        break;
                    case "float":
                        buff.WriteFloat((float)(double)val);
                        break;
                    case "double":
                        buff.WriteDouble((double)val);
                        break;
                    case "string":
                        buff.WriteString((string)val);
                        break;
                }
            }
            else
            {
                // A nested struct is a 4-byte length placeholder followed by its fields; the
                // length patched afterwards excludes the placeholder itself.
                int lengthPos = buff.ToBytes().Length;
                buff.WriteInt(0);

                // 根据自定义结构写协议
                Struct st = group.GetType(field.Type);
                LuaTable tableObject = (LuaTable)val;
                this.WriteCustom(tableObject, buff, st, group);

                int structLength = buff.ToBytes().Length - lengthPos - 4;
                buff.ReplaceInt32(lengthPos, structLength);
            }
        }

        // 编码一个key
        private void WriteOneKey(Field field, ByteBuffer buff)
        {
            if (field.IsArray)
            {
                // Arrays are always tagged WT_LENGTH_DELIMI whatever their element type, since
                // their content is length-prefixed.
                buff.WriteUint8((byte)(field.Id << 3 | (byte)WireType.WT_LENGTH_DELIMI));
            }
            else
            {
                if (DataTypeInfo.ContainsKey(field.Type))
                {
                    // 基础类型
                    buff.WriteUint8((byte)(field.Id << 3 | (byte)DataTypeInfo[field.Type].Key));
                }
                else
                {
                    // 自定义类型
                    buff.WriteUint8((byte)(field.Id << 3 | (byte)WireType.WT_LENGTH_DELIMI));
                }
            }
        }

        // 解码协议
        public void RecvRet(UInt16 code, ByteBuffer buff, LuaTable writer, Group group)
        {
            // Decodes the whole buffer as one ".ret" struct, taking its full byte count as the
            // length, so the buffer must be unread.
            Msg msg = group.GetMsg(code);
            Struct st = group.GetType(msg.Name + ".ret");
            ReadCustom(writer, buff, st, group, buff.ToBytes().Length);
        }

        // 自定义结构解码
        private void ReadCustom(LuaTable writer, ByteBuffer bytebuff, Struct st, Group group, int length)
        {
            // endpos is how much will be left once this struct's bytes are used; with 50 left and
            // length 20, reading stops at 30 left.
            int endpos = bytebuff.LeftSize() - length;
            // Reads at most 32 keys per struct, so any further fields of the same struct stay
            // unread.
            for (int i = 1; i <= 32; ++i )
            {
                if (bytebuff.LeftSize() <= endpos )
                {
                    break;
                }
                this.ReadField(writer, bytebuff, st, group);
            }
        }

        private void ReadField(LuaTable writer, ByteBuffer bytebuff, Struct st, Group group)
        {
            // A null result means ReadOneKey found no field with that id and has already skipped
            // its payload; that key still counts toward the 32.
            Field field = this.ReadOneKey(bytebuff, st);
            if (field == null)
            {
                return;
            }

            if (field.IsArray)
            {
                // Reads the array header in the order WriteField wrote it: 4-byte length, then
                // 2-byte count.
                int length = bytebuff.ReadInt();
                UInt16 len_array = bytebuff.ReadUshort();
                int message_end = bytebuff.LeftSize() - length;

                LuaTable tbDataBuf = LuaManager.Lua.lua.NewTable();
                writer[field.Name] = tbDataBuf;

                // Elements go to Lua indices starting at 1; the loop ends at the count or at the
                // byte boundary, whichever comes first.
                for (int i = 1; i <= len_array; ++i)
                {
                    if (bytebuff.LeftSize() <= message_end)
                    {
                        break;
                    }
                    this.ReadOneValue(tbDataBuf, bytebuff, field, group, i, true);
                }
            }
            else
            {
                this.ReadOneValue(writer, bytebuff, field, group);
            }
        }

        // 解码一个key
        private Field ReadOneKey(ByteBuffer bytebuff, Struct st)
        {
            byte keyandtype = bytebuff.ReadByte();
            // Reverses WriteOneKey: key 18 gives id 2 and wire type 2.
            UInt16 id = (UInt16)(keyandtype >> 3);

            //数据类型：4（0100）表示数据长度。比如string，bytes，message，
            WireType wire_type = (WireType)(keyandtype & 7);

            Field field = st.GetField(id);
            if (field != null)
            {
                return field;
            }

            // An unknown field is skipped by the size its wire type implies; length-delimited data
            // first reads its own 4-byte length.
            int length = 0;
            switch (wire_type)
            {
                case WireType.WT_SMALL_NUMBER:
                    length = 1;
                    break;
                case WireType.WT_MIDDLE_NUMBER:
                    length = 2;
                    break;
                case WireType.WT_BIG_NUMBER:
                    length = 4;
                    break;
                case WireType.WT_SUPER_NUMBER:
                    length = 8;
                    break;
                case WireType.WT_LENGTH_DELIMI:
                    length = bytebuff.ReadInt();
                    break;
            }
            bytebuff.Consume(length);
            return null;
        }


        private void ReadOneValue(LuaTable writer, ByteBuffer bytebuff, Field field, Group group, int arrayIndex = 0, bool isArray = false)
        {
            // 基础类型
            if (TypeValReadFuncs.ContainsKey(field.Type))
            {
                switch (field.Type)
                {
                    case "int8":
                        byte bs1 = bytebuff.ReadByte();
                        int bs1_v = bs1;
                        if (bs1 >= 128)
                        {
                            // Restores the sign of int8: byte 200 becomes -56.
                            bs1_v -= 256;
                        }
                        if (isArray)
                        {
                            writer[arrayIndex] = bs1_v;
                        }
                        else
                        {
                            writer[field.Name] = bs1_v;
                        }
                        break;
                    case "uint8":
                        byte bs2 = bytebuff.ReadByte();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs2;
                        }
                        else
                        {
                            writer[field.Name] = (uint)bs2;
                        }
                        break;
                    case "bool":
                        byte bs8 = bytebuff.ReadByte();
                        if (isArray)
                        {
                            if (bs8 == 1)
                            {
                                writer[arrayIndex] = true;
                            }
                            else
                            {
                                writer[arrayIndex] = false;
                            }
                        }
                        else
                        {
                            if (bs8 == 1)
                            {
                                writer[field.Name] = true;
                            }
                            else
                            {
                                writer[field.Name] = false;
                            }
                        }
                        break;
                    case "int16":
                        Int16 bs3 = bytebuff.ReadShort();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs3;
                        }
                        else
                        {
                            writer[field.Name] = bs3;
                        }
                        break;
                    case "uint16":
                        UInt16 bs4 = bytebuff.ReadUshort();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs4;
                        }
                        else
                        {
                            writer[field.Name] = bs4;
                        }
                        break;
                    case "int32":
                        int bs5 = bytebuff.ReadInt();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs5;
                        }
                        else
                        {
                            writer[field.Name] = bs5;
                        }
                        break;
                    case "uint32":
                        uint bs6 = bytebuff.ReadUint();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs6;
                        }
                        else
                        {
                            writer[field.Name] = bs6;
                        }
                        break;
                    case "int64":
                        Int64 bs9 = bytebuff.ReadLong();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs9;
                        }
                        else
                        {
                            writer[field.Name] = bs9;
                        }
                        break;
                    case "uint64":
                        UInt64 bs10 = bytebuff.ReadUlong();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs10;
                        }
                        else
                        {
                            writer[field.Name] = bs10;
                        }
                        break;
                    case "string":
                        string bs7 = bytebuff.ReadString();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs7;
                        }
                        else
                        {
                            writer[field.Name] = bs7;
                        }
                        break;
                    case "float":
                        float bs11 = bytebuff.ReadFloat();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs11;
                        }
                        else
                        {
                            writer[field.Name] = bs11;
                        }
                        break;
                    case "double":
                        double bs12 = bytebuff.ReadDouble();
                        if (isArray)
                        {
                            writer[arrayIndex] = bs12;
                        }
                        else
                        {
                            writer[field.Name] = bs12;
                        }
                        break;
                }

                return;
            }

            // Struct values carry a 4-byte length; an unknown struct type is skipped by that
            // length and leaves an empty table in place.
            LuaTable newWriterObject = LuaManager.Lua.lua.NewTable();
            // 自定义类型
            int length = bytebuff.ReadInt();
            Struct st = group.GetType(field.Type);
            if (st == null)
            {
                bytebuff.Consume(length);
            }
            else
            {
                this.ReadCustom(newWriterObject, bytebuff, st, group, length);
            }

            if (isArray)
            {
                if (string.IsNullOrEmpty(field.Key))
                {
                    writer[arrayIndex] = newWriterObject;
                }
                else
                {
                    // Keyed arrays store each element under its own value of the Key field, so an
                    // element whose Key field holds 7 lands at writer[7].
                    writer[newWriterObject[field.Key]] = newWriterObject;
                }
            }
            else
            {
                writer[field.Name] = newWriterObject;
            }
        }
    }
}
