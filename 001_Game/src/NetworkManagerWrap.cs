using System;
using LuaInterface;

/// <summary>
/// Binds NetworkManager for the scripts: the singleton Instance and the calls Lua makes on it
/// (InitProtocol, SetCb, NewClient, Send, Close). Update is left to ManagerFactory.
/// </summary>
public class NetworkManagerWrap
{
	static Type classType = typeof(NetworkManager);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitProtocol", InitProtocol),
			new LuaMethod("SetCb", SetCb),
			new LuaMethod("NewClient", NewClient),
			new LuaMethod("Send", Send),
			new LuaMethod("Close", Close),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "NetworkManager", typeof(NetworkManager), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Read-only: scripts reach the one manager through NetworkManager.Instance.
		LuaScriptMgr.PushObject(L, NetworkManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitProtocol(IntPtr L)
	{
		// Called as mgr:InitProtocol(text); a malformed text raises its "protocol line N" error in Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NetworkManager obj = (NetworkManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetworkManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.InitProtocol(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCb(IntPtr L)
	{
		// The function gets every event table; nil stops Update from reporting anything.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NetworkManager obj = (NetworkManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetworkManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.SetCb(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewClient(IntPtr L)
	{
		// mgr:NewClient(ip, port, ip_backup, port_backup) returns the client id at once; the
		// connect result comes later as an onConnected event.
		LuaScriptMgr.CheckArgsCount(L, 5);
		NetworkManager obj = (NetworkManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetworkManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int o = obj.NewClient(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		// mgr:Send(id, name, table): the table's fields are encoded as the message's req struct.
		LuaScriptMgr.CheckArgsCount(L, 4);
		NetworkManager obj = (NetworkManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetworkManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LuaTable arg2 = LuaScriptMgr.GetLuaTable(L, 4);
		obj.Send(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NetworkManager obj = (NetworkManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetworkManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Close(arg0);
		return 0;
	}
}
