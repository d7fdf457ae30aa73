/*
 * Runs NetworkManager end to end over loopback TCP. Lua opens clients, sends named messages and
 * collects every callback event in net_events. On the test side a Peer accepts the connection,
 * decodes the client's frames and writes reply packets. Connects and reads finish on other
 * threads, so tests pump frames with FramesUntil until enough events have come, then run
 * IdleFrames before comparing the whole list, so that a late extra event would show.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Tests
{
    // NetworkManager as Lua drives it through NetworkManagerWrap, against a loopback peer that
    // plays the server: frames as Send writes them, packets as SocketClient and OnPacket read them.
    public class NetworkExchangeTests : IDisposable
    {
        /// <summary>
        /// The id that echo messages carry on the wire.
        /// </summary>
        const ushort ECHO = 301;

        // The server end: a loopback listener and the one connection it accepts.
        sealed class Peer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, read back through Port.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            Socket conn;

            public Peer()
            {
                listener.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            // Accepted on first use, once the client has connected.
            public Socket Conn
            {
                get
                {
                    if (conn == null)
                    {
                        // AcceptSocket blocks until a client connects; the 5-second receive
                        // timeout makes a read that waits for bytes that never come throw instead
                        // of hanging the test.
                        conn = listener.AcceptSocket();
                        conn.ReceiveTimeout = 5000;
                    }
                    return conn;
                }
            }

            // One client frame: checks its length, CRC and DES time; returns the body's message.
            public (ushort id, byte[] payload) ReadFrame()
            {
                // The 16-byte header holds the frame's total length, header included, then the
                // CRC32 of the body, then one 8-byte DES-ECB block. That block's first uint is the
                // send time, which may trail ConvertDateTimeToUInt's current value by at most 60;
                // a single block needs no padding.
                ByteBuffer head = new ByteBuffer(Read(16));
                uint total = head.ReadUint();
                uint crc = head.ReadUint();
                byte[] body = Read((int)total - 16);
                Assert.Equal(CRCCreator.GetCrc32(body), crc);
                using (DES des = DES.Create())
                {
                    des.Key = Encoding.ASCII.GetBytes(AppConst.DesKey);
                    uint time = new ByteBuffer(des.DecryptEcb(head.ReadLength(8), PaddingMode.None)).ReadUint();
                    Assert.InRange(time, TimeSpanUtils.ConvertDateTimeToUInt(DateTime.Now) - 60, TimeSpanUtils.ConvertDateTimeToUInt(DateTime.Now));
                }
                ByteBuffer r = new ByteBuffer(body);
                // The body is a vchar length, then the ushort message id and the payload; the
                // length covers both, so a 10-byte payload gives 12. Its matching the bytes left
                // means each frame carries exactly one message.
                int len = (int)r.ReadVchar();
                Assert.Equal(len, r.LeftSize());
                return (r.ReadUshort(), r.ReadLength(len - 2));
            }

            // One packet holding these replies.
            public void Write(params (ushort id, ushort err, byte[] payload)[] replies)
            {
                // Each reply is a vchar length of 4 plus the payload, then the id and the error
                // code as ushorts, then the payload. The packet starts with a uint body length
                // that, unlike the client's frame length, does not count itself.
                ByteBuffer body = new ByteBuffer();
                foreach (var m in replies)
                {
                    body.WriteVchar((uint)(4 + m.payload.Length));
                    body.WriteUshort(m.id);
                    body.WriteUshort(m.err);
                    body.WriteBytes(m.payload);
                }
                ByteBuffer packet = new ByteBuffer();
                packet.WriteUint((uint)body.ToBytes().Length);
                packet.WriteBytes(body.ToBytes());
                Conn.Send(packet.ToBytes());
            }

            // Whether the client closed its end.
            public bool Ended()
            {
                // Receive returns 0 only once the client has shut down its end; while the end is
                // open and silent, this blocks until the receive timeout throws.
                return Conn.Receive(new byte[1]) == 0;
            }

            byte[] Read(int n)
            {
                byte[] b = new byte[n];
                // TCP may deliver a frame in pieces, so Receive repeats until n bytes are in.
                for (int got = 0; got < n; )
                {
                    int k = Conn.Receive(b, got, n - got, SocketFlags.None);
                    Assert.True(k > 0, "the client closed inside a frame");
                    got += k;
                }
                return b;
            }

            public void Dispose()
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
                listener.Stop();
            }
        }

        // A fresh engine, the wrappers registered as the script host does, the protocol loaded
        // and a callback that keeps every event. timeout_count lives on in the singleton; each
        // test starts it at 0, as at launch.
        public NetworkExchangeTests()
        {
            EngineLoop.Reset();
            // The field is private, so reflection resets it.
            typeof(NetworkManager).GetField("timeout_count", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NetworkManager.Instance, 0);
            NetworkManagerWrap.Register(LuaManager.Lua.lua.L);
            // The protocol text arrives as the chunk's vararg. net_seen gives each event as name
            // and client, then is_ok when present (tested against nil so false still shows) and
            // code and err when there is a code, e.g. "OnData 3 echo 0".
            LuaChunk.Run(@"NetworkManager.Instance:InitProtocol(...)
                net_events, net_opened = {}, {}
                NetworkManager.Instance:SetCb(function(e) net_events[#net_events + 1] = e end)
                function net_open(ip, port, ip2, port2)
                    local id = NetworkManager.Instance:NewClient(ip, port, ip2, port2)
                    net_opened[#net_opened + 1] = id
                    return id
                end
                function net_seen()
                    local t = {}
                    for i, e in ipairs(net_events) do
                        t[i] = string.format('%s %d', e.name, e.client)
                            .. (e.is_ok ~= nil and ' ' .. tostring(e.is_ok) or '')
                            .. (e.code and string.format(' %s %d', e.code, e.err) or '')
                    end
                    return table.concat(t, ',')
                end",
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "network_protocol.txt")));
        }

        // Closes every client the test opened, so none reports into the next test.
        public void Dispose()
        {
            // The first Update delivers anything still pending; the second runs after the closes
            // so their results land before the next test.
            NetworkManager.Instance.Update();
            LuaChunk.Run("for _, id in ipairs(net_opened) do NetworkManager.Instance:Close(id) end");
            NetworkManager.Instance.Update();
        }

        static string Seen()
        {
            return (string)LuaChunk.Run("return net_seen()")[0];
        }

        static int Open(int port, int backupPort)
        {
            // Lua returns the id as a double, hence Convert.ToInt32.
            return Convert.ToInt32(LuaChunk.Run("return net_open('127.0.0.1', ...)", port, "127.0.0.1", backupPort)[0]);
        }

        // Runs frames until n events have come (connects and bytes arrive on other threads).
        static void FramesUntil(int n, Action frame = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Events are counted on the Lua side; the 5-second limit turns a missing event into a
            // failure that lists what did come.
            while (Convert.ToInt32(LuaChunk.Run("return #net_events")[0]) < n)
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "waited in vain for event " + n + "; seen: " + Seen());
                (frame ?? NetworkManager.Instance.Update)();
                Thread.Sleep(5);
            }
        }

        // Some frames in which nothing more may come.
        static void IdleFrames()
        {
            // Ten frames about 5 ms apart give a stray late event time to appear.
            for (int i = 0; i < 10; i++)
            {
                NetworkManager.Instance.Update();
                Thread.Sleep(5);
            }
        }

        static int DeadPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            // Stopping frees the port with nothing listening on it, so a connect there is refused.
            l.Stop();
            return port;
        }

        [Fact]
        public void LuaConnectsSendsGetsTheDecodedReplyAndTheDisconnect()
        {
            // The frames tick as the game's: StartUp -> ManagerFactory.Update -> NetworkManager.Update.
            new GameObject("StartUp").AddComponent<StartUp>();
            using (Peer peer = new Peer())
            {
                int id = Open(peer.Port, DeadPort());
                FramesUntil(1, EngineLoop.Step);
                LuaChunk.Run(@"NetworkManager.Instance:Send(..., 'echo', {n = -70000, big = 9000000000, f = 2.5, ok = true,
                    s = 'h\u{e9}llo', ids = {1, 2, 65535}, pos = {x = -3, y = 4}})", id);

                var (msgId, payload) = peer.ReadFrame();
                Assert.Equal(ECHO, msgId);
                peer.Write((msgId, 0, payload));
                FramesUntil(2, EngineLoop.Step);
                Assert.Equal(new object[] { -70000.0, 9000000000.0, 2.5, true, "h\u00e9llo", 3.0, 65535.0, -3.0, 4.0 },
                    LuaChunk.Run("local m = net_events[2].msg return m.n, m.big, m.f, m.ok, m.s, #m.ids, m.ids[3], m.pos.x, m.pos.y"));

                peer.Conn.Close();
                FramesUntil(3, EngineLoop.Step);
                IdleFrames();
                Assert.Equal(string.Format("onConnected {0} true,OnData {0} echo 0,onDisConnect {0}", id), Seen());
            }
        }

        [Fact]
        public void FailedConnectsReportNotOkAndTheThirdOpenClientUsesTheBackup()
        {
            using (Peer backup = new Peer())
            {
                int dead = DeadPort();
                // All three share the dead primary port and a live backup; only the third
                // connects, through the backup.
                int a = Open(dead, backup.Port);
                int b = Open(dead, backup.Port);
                int c = Open(dead, backup.Port);
                FramesUntil(3);
                string[] seen = Seen().Split(',');
                Assert.Contains(string.Format("onConnected {0} false", a), seen);
                Assert.Contains(string.Format("onConnected {0} false", b), seen);
                Assert.Contains(string.Format("onConnected {0} true", c), seen);
                Assert.NotNull(backup.Conn);

                // Each Close gives a count back: with all three closed, the next uses the first address.
                LuaChunk.Run("for _, id in ipairs(net_opened) do NetworkManager.Instance:Close(id) end");
                // With the count given back, d goes to the dead primary again and fails.
                int d = Open(dead, backup.Port);
                FramesUntil(4);
                Assert.EndsWith(string.Format("onConnected {0} false", d), Seen());
            }
        }

        [Fact]
        public void SendNeedsAConnectedClientAndAKnownNameAndCloseReportsNothing()
        {
            using (Peer peer = new Peer())
            {
                int id = Open(peer.Port, peer.Port);
                // This Send comes before onConnected and is never delivered.
                LuaChunk.Run("NetworkManager.Instance:Send(..., 'echo', {s = 'early'})", id);
                FramesUntil(1);
                LuaChunk.Run("NetworkManager.Instance:Send(..., 'nosuch', {s = 'unknown'})", id);
                // An unknown name is logged and nothing is sent.
                Assert.Contains(Debug.Messages, m => m.text == "protocol nosuch not exist");
                LuaChunk.Run("NetworkManager.Instance:Send(..., 'echo', {s = 'late'})", id);

                // The first frame to arrive is the last Send's.
                var (msgId, payload) = peer.ReadFrame();
                peer.Write((msgId, 0, payload));
                FramesUntil(2);
                Assert.Equal("late", LuaChunk.Run("return net_events[2].msg.s")[0]);

                LuaChunk.Run("NetworkManager.Instance:Close(...)", id);
                // Close shuts the socket at once, without a frame, and adds no event.
                Assert.True(peer.Ended());
                IdleFrames();
                Assert.Equal(string.Format("onConnected {0} true,OnData {0} echo 0", id), Seen());
            }
        }

        [Fact]
        public void PacketGivesEachReplyInTurnUntilAnUnknownMessageId()
        {
            using (Peer peer = new Peer())
            {
                int id = Open(peer.Port, peer.Port);
                FramesUntil(1);
                LuaChunk.Run("NetworkManager.Instance:Send(..., 'echo', {n = 7})", id);
                byte[] payload = peer.ReadFrame().payload;

                // One packet holds four replies: the known id with errors 0 and 5 is delivered,
                // then 999, which the protocol does not define, ends the packet, so the error-6
                // reply after it is lost; the next packet is read afresh and gives error 8.
                peer.Write((ECHO, 0, payload), (ECHO, 5, payload), (999, 0, payload), (ECHO, 6, payload));
                peer.Write((ECHO, 8, payload));
                FramesUntil(4);
                IdleFrames();
                Assert.Equal(string.Format("onConnected {0} true,OnData {0} echo 0,OnData {0} echo 5,OnData {0} echo 8", id), Seen());
                Assert.Equal(7.0, LuaChunk.Run("return net_events[4].msg.n")[0]);
            }
        }
    }
}
