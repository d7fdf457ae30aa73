// A stand-in for the game server, for loopback tests only. It has no game logic: it reads the
// client's frames as NetworkManager.Send writes them, checks and logs them, and answers every
// message with a reply of the same id, error 0 and the request's payload.
//
// Usage: GameServer [PORT [SECONDS]]
//   PORT     port on 127.0.0.1 (empty or missing: env GAME_SERVER_PORT, else 9100); 0 picks a
//            free one. The first line printed is "... listening on 127.0.0.1:PORT".
//   SECONDS  exit after that many seconds (for tests); without it, runs until killed or Ctrl+C.
// Env GAME_DES_KEY: the 8-character DES key of the frame header, as the game's AppConst.DesKey
// (default "Gm8Dk2Lq").
//
// Client frame:  [uint32 total = body length + 16][uint32 CRC-32 of body]
//                [8 bytes DES-ECB of (uint32 time, uint32 sequence)]
//                [body: vchar length, ushort msg id, payload of length-2 bytes]
// Reply packet:  [uint32 length of the rest][vchar 4+payload length][ushort msg id][ushort err][payload]
// All numbers little-endian.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public static class Program
{
    private const int DEFAULT_PORT = 9100;
    private const string DEFAULT_DES_KEY = "Gm8Dk2Lq";     // same default as AppConst.DesKey
    private const int HEADER_SIZE = 16;                    // the total counts length, CRC, DES block
    private const uint MAX_FRAME = 16 * 1024 * 1024;

    private static byte[] mDesKey;
    private static int mNextClient = 0;

    public static int Main(string[] args)
    {
        int port;
        string portText = args.Length > 0 && args[0].Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        if (string.IsNullOrEmpty(portText))
        {
            port = DEFAULT_PORT;
        }
        else if (!int.TryParse(portText, out port) || port < 0 || port > 65535)
        {
            Console.Error.WriteLine("GameServer: bad port '" + portText + "'");
            return 2;
        }

        int seconds = 0;
        if (args.Length > 1 && (!int.TryParse(args[1], out seconds) || seconds <= 0))
        {
            Console.Error.WriteLine("GameServer: bad SECONDS '" + args[1] + "'");
            return 2;
        }

        string key = Environment.GetEnvironmentVariable("GAME_DES_KEY");
        if (string.IsNullOrEmpty(key))
        {
            key = DEFAULT_DES_KEY;
        }
        mDesKey = Encoding.ASCII.GetBytes(key);
        if (mDesKey.Length != 8 || Encoding.ASCII.GetString(mDesKey) != key)
        {
            Console.Error.WriteLine("GameServer: GAME_DES_KEY must be 8 ASCII characters");
            return 2;
        }

        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        try
        {
            listener.Start();
        }
        catch (SocketException e)
        {
            Console.Error.WriteLine("GameServer: cannot listen on 127.0.0.1:" + port + ": " + e.Message);
            return 1;
        }
        Log("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);

        if (seconds > 0)
        {
            Timer stop = new Timer(_ =>
            {
                Log("time is up (" + seconds + " s), exiting");
                Environment.Exit(0);
            }, null, seconds * 1000, Timeout.Infinite);
            GC.KeepAlive(stop);
        }

        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            int id = Interlocked.Increment(ref mNextClient);
            Thread thread = new Thread(() => Serve(id, client));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    private static void Serve(int id, TcpClient client)
    {
        Log("client " + id + " connected from " + client.Client.RemoteEndPoint);
        client.NoDelay = true;
        try
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                byte[] head = new byte[HEADER_SIZE];
                while (ReadFull(stream, head, 0, 4))
                {
                    uint total = new ByteBuffer(head).ReadUint();
                    if (total < HEADER_SIZE || total > MAX_FRAME)
                    {
                        Log("client " + id + ": bad frame length " + total + ", closing");
                        return;
                    }
                    if (!ReadFull(stream, head, 4, HEADER_SIZE - 4))
                    {
                        throw new EndOfStreamException("stream ended inside a frame");
                    }
                    byte[] body = new byte[total - HEADER_SIZE];
                    if (!ReadFull(stream, body, 0, body.Length))
                    {
                        throw new EndOfStreamException("stream ended inside a frame");
                    }
                    OnFrame(id, stream, head, body);
                }
            }
            Log("client " + id + " closed the connection");
        }
        catch (Exception e)
        {
            Log("client " + id + " dropped: " + e.Message);
        }
    }

    private static void OnFrame(int id, NetworkStream stream, byte[] head, byte[] body)
    {
        ByteBuffer header = new ByteBuffer(head);
        header.Consume(4);
        uint crc = header.ReadUint();
        uint bodyCrc = CRCCreator.GetCrc32(body);
        if (crc != bodyCrc)
        {
            Log(string.Format("client {0}: bad CRC {1:x8} (body has {2:x8}), frame dropped", id, crc, bodyCrc));
            return;
        }

        ByteBuffer plain = new ByteBuffer(Decrypt(header.ReadLength(8)));
        uint time = plain.ReadUint();
        uint sequence = plain.ReadUint();

        ByteBuffer reader = new ByteBuffer(body);
        while (reader.LeftSize() > 0)
        {
            uint len = reader.ReadVchar();
            if (len < 2 || len > reader.LeftSize())
            {
                Log(string.Format("client {0}: bad message length {1} with {2} bytes left, rest dropped", id, len, reader.LeftSize()));
                return;
            }
            ushort msgId = reader.ReadUshort();
            byte[] payload = reader.ReadLength((int)len - 2);
            Log(string.Format("client {0}: time {1} ({2:u}) seq {3} msg {4} payload {5} bytes",
                id, time, DateTimeOffset.FromUnixTimeSeconds(time).UtcDateTime, sequence, msgId, payload.Length));
            Reply(stream, msgId, payload);
        }
    }

    // [uint32 length][vchar 4+payload][ushort id][ushort err=0][payload]
    private static void Reply(NetworkStream stream, ushort msgId, byte[] payload)
    {
        ByteBuffer message = new ByteBuffer();
        message.WriteVchar((uint)(4 + payload.Length));
        message.WriteUshort(msgId);
        message.WriteUshort(0);
        message.WriteBytes(payload);
        byte[] body = message.ToBytes();

        ByteBuffer packet = new ByteBuffer();
        packet.WriteUint((uint)body.Length);
        packet.WriteBytes(body);
        byte[] bytes = packet.ToBytes();
        stream.Write(bytes, 0, bytes.Length);
    }

    private static byte[] Decrypt(byte[] block)
    {
        using (DES des = DES.Create())
        {
            des.Key = mDesKey;
            return des.DecryptEcb(block, PaddingMode.None);
        }
    }

    // False if the stream ended before the first byte; throws if it ends part way.
    private static bool ReadFull(NetworkStream stream, byte[] into, int offset, int count)
    {
        int got = 0;
        while (got < count)
        {
            int n = stream.Read(into, offset + got, count - got);
            if (n == 0)
            {
                if (got == 0)
                {
                    return false;
                }
                throw new EndOfStreamException("stream ended inside a frame");
            }
            got += n;
        }
        return true;
    }

    private static void Log(string text)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " GameServer: " + text);
    }
}
