using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// One TCP connection to the game server. Connects and receives on a background thread;
/// the server's stream is cut into packets of [uint32 length][body of that length]
/// (little-endian), and each body is queued as a ByteBuffer for FetchPackets.
/// </summary>
public class SocketClient
{
    public enum ConnectState
    {
        NotConnect,
        Connected,
        ConnectFailed,
        Disconnected,
    }

    private const int CONNECT_TIMEOUT_MS = 10000;       // a connect not done by then fails

    // Only _state is set here; NetworkManager moves _last_state after it.
    public volatile ConnectState _state = ConnectState.NotConnect;
    public volatile ConnectState _last_state = ConnectState.NotConnect;

    private TcpClient mClient;
    private NetworkStream mStream;
    private volatile bool mClosed;
    private readonly object mStateLock = new object();  // Close against the thread's state changes
    private readonly List<ByteBuffer> mPackets = new List<ByteBuffer>();

    /// <summary>
    /// Starts connecting in the background; _state becomes Connected or ConnectFailed.
    /// </summary>
    public void Connect(string ip, int port)
    {
        Thread thread = new Thread(() => Run(ip, port));
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// Moves every packet received so far into the list.
    /// </summary>
    public void FetchPackets(List<ByteBuffer> into)
    {
        lock (mPackets)
        {
            into.AddRange(mPackets);
            mPackets.Clear();
        }
    }

    /// <summary>
    /// Writes the buffer's bytes to the socket; NetworkManager sends only once connected.
    /// </summary>
    public void SendMessage(ByteBuffer buffer)
    {
        byte[] bytes = buffer.ToBytes();
        try
        {
            mStream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception e)
        {
            Lost(e);
        }
    }

    /// <summary>
    /// Closes the socket. _state stays as it is and no Disconnected follows.
    /// </summary>
    public void Close()
    {
        lock (mStateLock)
        {
            mClosed = true;
        }
        TcpClient client = mClient;
        if (client != null)
        {
            client.Close();
        }
    }

    private void Run(string ip, int port)
    {
        TcpClient client = new TcpClient();
        client.NoDelay = true;
        mClient = client;
        try
        {
            using (CancellationTokenSource cts = new CancellationTokenSource(CONNECT_TIMEOUT_MS))
            {
                client.ConnectAsync(ip, port, cts.Token).AsTask().GetAwaiter().GetResult();
            }
        }
        catch (Exception e)
        {
            client.Close();
            lock (mStateLock)
            {
                if (!mClosed)
                {
                    Debugger.Log(string.Format("SocketClient: connect {0}:{1} failed: {2}", ip, port, e.Message));
                    _state = ConnectState.ConnectFailed;
                }
            }
            return;
        }

        lock (mStateLock)
        {
            if (mClosed)
            {
                client.Close();
                return;
            }
            mStream = client.GetStream();
            _state = ConnectState.Connected;
        }

        try
        {
            Receive(mStream);
        }
        catch (Exception e)
        {
            Lost(e);
        }
    }

    private void Receive(NetworkStream stream)
    {
        byte[] head = new byte[4];
        while (!mClosed)
        {
            // A clean close between packets ends here.
            if (!ReadFull(stream, head, true))
            {
                Lost(null);
                return;
            }
            byte[] body = new byte[BinaryPrimitives.ReadUInt32LittleEndian(head)];
            ReadFull(stream, body, false);
            lock (mPackets)
            {
                mPackets.Add(new ByteBuffer(body));
            }
        }
    }

    // Reads the whole array; false if the stream ended before its first byte and endOk.
    private static bool ReadFull(NetworkStream stream, byte[] into, bool endOk)
    {
        int got = 0;
        while (got < into.Length)
        {
            int n = stream.Read(into, got, into.Length - got);
            if (n == 0)
            {
                if (got == 0 && endOk)
                {
                    return false;
                }
                throw new EndOfStreamException("stream ended inside a packet");
            }
            got += n;
        }
        return true;
    }

    // The peer closed or a read/write failed; nothing is reported after Close.
    private void Lost(Exception e)
    {
        lock (mStateLock)
        {
            if (mClosed)
            {
                return;
            }
            mClosed = true;
            _state = ConnectState.Disconnected;
        }
        if (e != null)
        {
            Debugger.Log("SocketClient: connection lost: " + e.Message);
        }
        TcpClient client = mClient;
        if (client != null)
        {
            client.Close();
        }
    }
}
