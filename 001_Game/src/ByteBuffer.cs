/*
 * Builds and parses binary messages in one growable array. Writes append at mLength, growing the
 * array through Reserve, and reads consume from mReadPos through Take, so values come back in the
 * order they were written. The two positions are independent, and the Replace methods patch bytes
 * already written without moving either one.
 */
using System;
using System.Buffers.Binary;
using System.Text;

/// <summary>
/// Bytes written in order and read in order. Every number is little-endian.
/// A string is an int32 byte length and its UTF-8 bytes. A vchar is an unsigned 32-bit
/// number, 7 bits a byte, low bits first, the high bit set on every byte but the last.
/// </summary>
public class ByteBuffer
{
    /// <summary>
    /// Backing array; its length is the capacity, which can exceed mLength.
    /// </summary>
    private byte[] mData;
    private int mLength;        // bytes held
    private int mReadPos;       // next byte to read

    public ByteBuffer()
    {
        mData = new byte[64];
        mLength = 0;
        mReadPos = 0;
    }

    public ByteBuffer(byte[] data)
    {
        // Uses the caller's array as is, with all of it readable. Since mLength equals its length,
        // the first append always moves the data to a new array, while Replace calls write into
        // the caller's array until then.
        mData = data;
        mLength = mData.Length;
        mReadPos = 0;
    }

    // ---- write ----

    public void WriteByte(byte v)
    {
        Reserve(1)[0] = v;
    }

    public void WriteUint8(byte v)
    {
        WriteByte(v);
    }

    public void WriteBytes(byte[] v)
    {
        v.CopyTo(Reserve(v.Length));
    }

    public void WriteInt16(short v)
    {
        BinaryPrimitives.WriteInt16LittleEndian(Reserve(2), v);
    }

    public void WriteUshort(ushort v)
    {
        BinaryPrimitives.WriteUInt16LittleEndian(Reserve(2), v);
    }

    public void WriteUint16(ushort v)
    {
        WriteUshort(v);
    }

    public void WriteInt(int v)
    {
        BinaryPrimitives.WriteInt32LittleEndian(Reserve(4), v);
    }

    public void WriteUint(uint v)
    {
        BinaryPrimitives.WriteUInt32LittleEndian(Reserve(4), v);
    }

    public void WriteLong(long v)
    {
        BinaryPrimitives.WriteInt64LittleEndian(Reserve(8), v);
    }

    public void WriteUlong(ulong v)
    {
        BinaryPrimitives.WriteUInt64LittleEndian(Reserve(8), v);
    }

    public void WriteFloat(float v)
    {
        BinaryPrimitives.WriteSingleLittleEndian(Reserve(4), v);
    }

    public void WriteDouble(double v)
    {
        BinaryPrimitives.WriteDoubleLittleEndian(Reserve(8), v);
    }

    public void WriteString(string v)
    {
        // A null string makes Encoding.GetBytes throw before anything is written.
        byte[] bytes = Encoding.UTF8.GetBytes(v);
        WriteInt(bytes.Length);
        WriteBytes(bytes);
    }

    public void WriteVchar(uint v)
    {
        // Example: 300 is written as 0xAC then 0x02, because the byte cast keeps the low 8 bits;
        // values under 128 take one byte.
        while (v >= 0x80)
        {
            WriteByte((byte)(v | 0x80));
            v >>= 7;
        }
        WriteByte((byte)v);
    }

    // Overwrites 2 bytes already written, at an absolute position.
    public void ReplaceUshort(int pos, ushort v)
    {
        BinaryPrimitives.WriteUInt16LittleEndian(mData.AsSpan(pos, 2), v);
    }

    // Overwrites 4 bytes already written, at an absolute position.
    public void ReplaceInt32(int pos, int v)
    {
        BinaryPrimitives.WriteInt32LittleEndian(mData.AsSpan(pos, 4), v);
    }

    // ---- read ----

    public byte ReadByte()
    {
        return Take(1)[0];
    }

    public short ReadShort()
    {
        return BinaryPrimitives.ReadInt16LittleEndian(Take(2));
    }

    public ushort ReadUshort()
    {
        return BinaryPrimitives.ReadUInt16LittleEndian(Take(2));
    }

    public int ReadInt()
    {
        return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
    }

    public uint ReadUint()
    {
        return BinaryPrimitives.ReadUInt32LittleEndian(Take(4));
    }

    public long ReadLong()
    {
        return BinaryPrimitives.ReadInt64LittleEndian(Take(8));
    }

    public ulong ReadUlong()
    {
        return BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
    }

    public float ReadFloat()
    {
        return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
    }

    public double ReadDouble()
    {
        return BinaryPrimitives.ReadDoubleLittleEndian(Take(8));
    }

    public string ReadString()
    {
        // The int32 length is read first; a negative length makes Take throw.
        return Encoding.UTF8.GetString(Take(ReadInt()));
    }

    public uint ReadVchar()
    {
        uint v = 0;
        int shift = 0;
        byte b;
        do
        {
            b = ReadByte();
            // Reverses WriteVchar: 0xAC adds 0x2C (44), then 0x02 adds 2 << 7 (256), giving 300.
            // The loop stops on the byte whose high bit is clear.
            v |= (uint)(b & 0x7F) << shift;
            shift += 7;
        }
        while ((b & 0x80) != 0);
        return v;
    }

    public byte[] ReadLength(int len)
    {
        return Take(len).ToArray();
    }

    // Skips n bytes.
    public void Consume(int n)
    {
        Take(n);
    }

    public int LeftSize()
    {
        return mLength - mReadPos;
    }

    // All the bytes, wherever reading is.
    public byte[] ToBytes()
    {
        // Returns a copy of the first mLength bytes, leaving out any spare capacity.
        return mData.AsSpan(0, mLength).ToArray();
    }

    public void Close()
    {
        // The buffer stays usable; since doubling zero gives zero, the next write grows the array
        // to exactly its size.
        mData = new byte[0];
        mLength = 0;
        mReadPos = 0;
    }

    // ---- inside ----

    private Span<byte> Reserve(int n)
    {
        if (mLength + n > mData.Length)
        {
            // Grows to the larger of double the capacity or the exact need: capacity 64 with 60
            // used and an 8-byte write becomes max(128, 68) = 128.
            Array.Resize(ref mData, Math.Max(mData.Length * 2, mLength + n));
        }
        Span<byte> span = mData.AsSpan(mLength, n);
        // The length is advanced before the caller fills the span, so each writer only fills the
        // span it gets back.
        mLength += n;
        return span;
    }

    private ReadOnlySpan<byte> Take(int n)
    {
        // AsSpan throws ArgumentOutOfRangeException for a negative n or a range past the end of
        // the array.
        ReadOnlySpan<byte> span = mData.AsSpan(mReadPos, n);
        mReadPos += n;
        return span;
    }
}
