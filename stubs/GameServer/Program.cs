// A stand-in for the game server, for loopback tests only. It has no game logic: it reads the
// client's frames as NetworkManager.Send writes them, checks and logs them, and answers every
// message with a reply of the same id, error 0 and the request's payload.
//
// Usage: GameServer [PORT [SECONDS]]
//   PORT     port on 127.0.0.1 (missing: env GAME_SERVER_PORT, else 9100); 0 picks a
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
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class Program
{
    private const int DEFAULT_PORT = 9100;
    private const string DEFAULT_DES_KEY = "Gm8Dk2Lq";     // same default as AppConst.DesKey
    private const int HEADER_SIZE = 16;                    // the total counts length, CRC, DES block

    private static byte[] mDesKey;

    public static void Main(string[] args)
    {
        string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        int port = string.IsNullOrEmpty(portText) ? DEFAULT_PORT : int.Parse(portText);
        string key = Environment.GetEnvironmentVariable("GAME_DES_KEY");
        mDesKey = Encoding.ASCII.GetBytes(string.IsNullOrEmpty(key) ? DEFAULT_DES_KEY : key);

        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Log("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);

        if (args.Length > 1)
        {
            int seconds = int.Parse(args[1]);
            Task.Delay(seconds * 1000).ContinueWith(_ =>
            {
                Log("time is up (" + seconds + " s), exiting");
                Environment.Exit(0);
            });
        }

        for (int id = 1; ; id++)
        {
            TcpClient client = listener.AcceptTcpClient();
            int clientId = id;
            Thread thread = new Thread(() => Serve(clientId, client));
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
                while (stream.ReadAtLeast(head, HEADER_SIZE, false) == HEADER_SIZE)
                {
                    byte[] body = new byte[new ByteBuffer(head).ReadUint() - HEADER_SIZE];
                    stream.ReadExactly(body);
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
        uint len = reader.ReadVchar();
        ushort msgId = reader.ReadUshort();
        byte[] payload = reader.ReadLength((int)len - 2);
        Log(string.Format("client {0}: time {1} ({2:u}) seq {3} msg {4} payload {5} bytes",
            id, time, DateTimeOffset.FromUnixTimeSeconds(time).UtcDateTime, sequence, msgId, payload.Length));
        Reply(stream, msgId, payload);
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

    private static void Log(string text)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " GameServer: " + text);
    }
}
