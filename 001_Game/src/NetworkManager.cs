/*
 * Connects Lua scripts to socket connections. Lua opens clients by id, sends named messages built
 * from Lua tables, and receives connect, disconnect and data events through the one callback given
 * to SetCb. New clients wait in _new_clients and only join _clients on the next Update. Update
 * polls each client for state changes, drains its received packets, and removes closed ids after
 * the loop, so the dictionary is never changed while it is being enumerated. InitProtocol must run
 * before any Send or packet decoding, because both look up messages in the parsed group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using System.Net.Sockets;
using network.protocol;



/// <summary>
/// 网络连接与消息发送接收.
/// </summary>
public class NetworkManager
{
    /// <summary>
    /// Compared with timeout_count in NewClient; the backup address is used once NewClient calls
    /// outnumber Close calls by this many.
    /// </summary>
    private const int BACK_UP_COUNT = 3;        // 使用遇到3次超时就用备用IP

    private static NetworkManager mInstance = null;
    /// <summary>
    /// Static, so one sequence is shared by every client; Send increments it before use, so the
    /// first message carries 2.
    /// </summary>
    private static uint MessageIndex = 1;      //当前序列ID
    private network.protocol.ProtocolResolver resolver = new network.protocol.ProtocolResolver();

    private network.protocol.Group networkProtocolGroup = null;

    private network.protocol.ProtocolReadWriter protocolReadWriter = new network.protocol.ProtocolReadWriter();

    private LuaFunction cb = null;

    /// <summary>
    /// Clients that Send, Close and Update act on; a client only enters it through the merge at the
    /// top of Update.
    /// </summary>
    private Dictionary<int, SocketClient> _clients = new Dictionary<int, SocketClient>();
    private List<ByteBuffer> _packets = new List<ByteBuffer>();

    /// <summary>
    /// Staging area filled by NewClient and moved into _clients on the next Update that has a
    /// callback.
    /// </summary>
    private Dictionary<int, SocketClient> _new_clients = new Dictionary<int, SocketClient>();
    /// <summary>
    /// Ids removed from _clients at the end of Update; Close and disconnect detection add to it, so
    /// removal always waits for the next Update.
    /// </summary>
    private List<int> _deleted_clients = new List<int>();
    /// <summary>
    /// Last id handed out; ids start at 1 and are never reused.
    /// </summary>
    private int _id_helper = 0;
    /// <summary>
    /// Incremented by every NewClient and decremented by every Close, so it counts connections
    /// opened and not yet closed.
    /// </summary>
    private int timeout_count = 0;      // 超时次数

    public static NetworkManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new NetworkManager();
                // Init fills the static DataTypeInfo with Dictionary.Add, which throws on a
                // duplicate key, so it must run only once; it runs here when the instance is first
                // created.
                mInstance.protocolReadWriter.Init();
            }
            return mInstance;
        }
    }

    public void InitProtocol(string content)
    {
        networkProtocolGroup = resolver.ParseProtocolString(content);
    }

    public void SetCb(LuaFunction func)
    {
        cb = func;
    }

    /// <summary>
    /// create a new client
    /// </summary>
    /// <param name="ip">address of host</param>
    /// <param name="port">port of host</param>
    /// <returns></returns>
    public int NewClient(string ip, int port, string ip_backup, int port_backup)
    {
        // The count rises before the check: with BACK_UP_COUNT 3, the first and second outstanding
        // attempts use ip/port and the third uses the backup.
        ++timeout_count;
        _id_helper += 1;
        SocketClient client = new SocketClient();

        // Staged rather than added to _clients, so a client created from inside a callback fired
        // by Update does not change _clients while Update is enumerating it.
        _new_clients[_id_helper] = client;

        if (timeout_count >= BACK_UP_COUNT)
        {
            client.Connect(ip_backup, port_backup);
        }
        else
        {
            client.Connect(ip, port);
        }

        // The id comes back at once; whether the connection succeeded is reported later through an
        // onConnected event with is_ok.
        return _id_helper;
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="id">SocketID</param>
    /// <param name="bytes">数据包体</param>
    public void Send(int id, string name, LuaTable tb)
    {
        SocketClient client;
        // Only clients already merged by Update are found, so a Send made right after NewClient
        // and before the next Update is dropped silently.
        _clients.TryGetValue(id, out client);
        if (client == null)
        {
            return;
        }
        if (client._state != SocketClient.ConnectState.Connected)
        {
            return;
        }

        // Needs InitProtocol to have run; unknown names are logged and dropped.
        network.protocol.Msg msg = networkProtocolGroup.GetMsg(name);
        if (msg == null)
        {
            Debugger.Log(string.Format("protocol {0} not exist", name));
            return;
        }


        //通讯序列号增加
        MessageIndex++;

        // 发往逻辑服务器包体数据
        ByteBuffer writer = new ByteBuffer();
        // Encodes the Lua table with the struct named after the message plus ".req".
        protocolReadWriter.Req(msg.Id, writer, tb, networkProtocolGroup);

        // 加协议号
        ByteBuffer protocalbuffer = new ByteBuffer();
        // The payload is the 2-byte message id followed by the encoded body.
        protocalbuffer.WriteUshort(msg.Id);
        protocalbuffer.WriteBytes(writer.ToBytes());
        writer.Close();
        byte[] protocalbytes = protocalbuffer.ToBytes();

        // 发往逻辑服务器包体加头
        ByteBuffer lengthBuffer = new ByteBuffer();
        // Prefixes the payload with its own length as a Vchar; for a 10-byte body the length
        // written is 12.
        lengthBuffer.WriteVchar(System.Convert.ToUInt32(protocalbytes.Length));
        lengthBuffer.WriteBytes( protocalbytes );
        protocalbytes = lengthBuffer.ToBytes();

        // The outer frame is a 4-byte total length, a 4-byte CRC, an 8-byte encrypted word, then
        // the length-prefixed payload; the total counts those 16 header bytes, so a 14-byte
        // payload is announced as 30.
        ByteBuffer byteBuffer = new ByteBuffer();

        // 发往逻辑服务器前增加消息头
        byteBuffer.WriteUint( System.Convert.ToUInt32(protocalbytes.Length) + 16);

        //消息体通讯 CRC
        UInt32 uCrc = CRCCreator.GetCrc32(protocalbytes);
        // The CRC covers only the length-prefixed payload, not the header before it.
        byteBuffer.WriteUint(uCrc);

        UInt32 uTime = TimeSpanUtils.ConvertDateTimeToUInt(System.DateTime.Now);
        ByteBuffer timeSpanBytes = new ByteBuffer();
        timeSpanBytes.WriteBytes(System.BitConverter.GetBytes(uTime));
        timeSpanBytes.WriteBytes(System.BitConverter.GetBytes(MessageIndex));
        // Places the 4-byte time and the 4-byte MessageIndex side by side in machine byte order
        // and reads them back as one 8-byte value for encryption.
        ulong timeAndIndex = System.BitConverter.ToUInt64(timeSpanBytes.ToBytes(), 0);

        //DES加密
        byte[] desDataArray = DesCreator.Encrypt(System.BitConverter.GetBytes(timeAndIndex));

        // 发往逻辑服务器增加消息头        
        byteBuffer.WriteUlong(System.BitConverter.ToUInt64(desDataArray, 0));
        byteBuffer.WriteBytes(protocalbytes);

        //out socket
        client.SendMessage(byteBuffer);

        // The remaining temporary buffers are closed after the send; writer was already closed
        // once its bytes were copied.
        lengthBuffer.Close();
        timeSpanBytes.Close();
        protocalbuffer.Close();
    }

    /// <summary>
    /// 关闭链接
    /// </summary>
    public void Close(int id)
    {
        // Decrements even when the id is unknown, keeping timeout_count matched to NewClient
        // calls; a negative count is logged and clamped to zero.
        --timeout_count;
        if (timeout_count < 0)
        {
            Debugger.Log(string.Format("========================== socket close error {0}", timeout_count.ToString()));
            timeout_count = 0;
        }

        SocketClient client;
        _clients.TryGetValue(id, out client);
        if (client == null)
        {
            return;
        }
        client.Close();

        // Removal from _clients waits for the end of the next Update.
        _deleted_clients.Add(id);
    }

    /// <summary>
    /// 挂起一些事件处理，或者重连操作等
    /// </summary>
    public void Update()
    {
        // Until SetCb supplies a callback, nothing runs, not even moving staged clients into
        // _clients.
        if (cb == null)
        {
            return;
        }

        // 新线加加到连接池中
        foreach (var pair in _new_clients)
        {
            // Ids come from _id_helper and are never reused, so Add never meets an existing key.
            _clients.Add(pair.Key, pair.Value);
        }
        _new_clients.Clear();

        // An exception stops the scan for this frame, but the deletions below still run.
        try
        {
            // 连接状态监听
            foreach (var pair in _clients)
            {
                int key = pair.Key;
                SocketClient client = pair.Value;

                // _last_state holds the state last reported to Lua; a change away from NotConnect
                // becomes a single onConnected event, with is_ok true only if the client reached
                // Connected.
                if (client._last_state == SocketClient.ConnectState.NotConnect)
                {
                    if (client._last_state == client._state)
                    {
                        continue;
                    }
                    if (client._state == SocketClient.ConnectState.Connected)
                    {
                        client._last_state = client._state;
                        OnClientConnect(key, client, true);
                    }
                    else
                    {
                        client._last_state = client._state;
                        OnClientConnect(key, client, false);
                    }
                }
                else if (client._last_state == SocketClient.ConnectState.Connected)
                {
                    // 是否断开连接
                    bool isdisconnected = client._state != client._last_state;

                    // Packets are drained before the disconnect is reported, so data that arrived
                    // before the drop still reaches Lua first.
                    CheckPackages(key, client);

                    if (isdisconnected)
                    {
                        client._last_state = client._state;
                        OnClientDisconnect(key);
                        // Disconnected clients are queued for removal rather than removed, because
                        // _clients is being enumerated.
                        _deleted_clients.Add(key);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debugger.LogError( e.ToString() );
        }

        for (int i = 0, j = _deleted_clients.Count; i < j; ++i)
        {
            _clients.Remove(_deleted_clients[i]);
        }

        _deleted_clients.Clear();
    }

    private void OnClientConnect(int id, SocketClient client, bool is_ok)
    {
        LuaTable evnt = null;
        evnt = LuaManager.Lua.lua.NewTable();
        evnt["name"] = "onConnected";
        evnt["client"] = id;
        evnt["is_ok"] = is_ok;
        // Every event goes through the single Lua callback; the "name" entry tells the event types
        // apart.
        cb.Call(evnt);
    }

    private void OnClientDisconnect(int id)
    {
        LuaTable evnt = null;
        evnt = LuaManager.Lua.lua.NewTable();
        evnt["name"] = "onDisConnect";
        evnt["client"] = id;
        cb.Call(evnt);
    }

    private void CheckPackages(int id, SocketClient client)
    {
        // _packets is shared by all clients; it is cleared in finally so packets from a handler
        // that threw are not passed on with the next client's packets.
        client.FetchPackets(_packets);

        try
        {
            foreach (var packet in _packets)
            {
                OnPacket(id, packet);
            }
        }
        finally
        {
            _packets.Clear();
        }
    }

    private void OnPacket(int id, ByteBuffer buffer)
    {
        // One buffer may hold several messages, each laid out as a Vchar length, a 2-byte protocol
        // id, a 2-byte error code, then a body.
        while (buffer.LeftSize() != 0)
        {
            uint msg_len = buffer.ReadVchar();

            UInt16 protocal = buffer.ReadUshort();
            UInt16 err = buffer.ReadUshort();
            network.protocol.Msg protocol_msg = networkProtocolGroup.GetMsg(protocal);
            if (protocol_msg == null)
            {
                // An unknown protocol id abandons the rest of this buffer.
                break;
            }
            // msg_len counts the two 2-byte fields, so msg_len 10 leaves a 6-byte body.
            ByteBuffer data = new ByteBuffer(buffer.ReadLength((int)msg_len - 4));
            OnMessage(id, protocol_msg, err, data);
        }

        buffer.Close();
    }

    private void OnMessage(int id, network.protocol.Msg protocol_msg, UInt16 err, ByteBuffer data)
    {
        LuaTable message = null;
        LuaTable evnt = null;
        message = LuaManager.Lua.lua.NewTable();
        // Decodes the body with the struct named after the message plus ".ret" into a new Lua
        // table.
        protocolReadWriter.RecvRet(protocol_msg.Id, data, message, networkProtocolGroup);

        evnt = LuaManager.Lua.lua.NewTable();
        evnt["name"] = "OnData";
        evnt["client"] = id;
        // "code" carries the message name, not its numeric id.
        evnt["code"] = protocol_msg.Name;
        evnt["err"] = err;
        evnt["msg"] = message;
        cb.Call( evnt );
    }
}

/// <summary>
/// Holds one received message: its name, the decoded Lua table and the server error code.
/// </summary>
public class NetworkMessage
{
    public LuaTable Message;
    public UInt16 ErrorCode;
    public string Name;

    public NetworkMessage(string name, LuaTable message, UInt16 errorCode)
    {
        this.Message = message;
        this.Name = name;
        this.ErrorCode = errorCode;
    }
}
