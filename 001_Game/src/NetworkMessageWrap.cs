using System;
using LuaInterface;

/// <summary>
/// Binds NetworkMessage, a received message as a record: its constructor and its three fields,
/// each readable and writable from scripts.
/// </summary>
public class NetworkMessageWrap
{
	static Type classType = typeof(NetworkMessage);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateNetworkMessage),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Message", get_Message, set_Message),
			new LuaField("ErrorCode", get_ErrorCode, set_ErrorCode),
			new LuaField("Name", get_Name, set_Name),
		};

		LuaScriptMgr.RegisterLib(L, "NetworkMessage", typeof(NetworkMessage), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNetworkMessage(IntPtr L)
	{
		// NetworkMessage.New(name, message, errorCode); any other count is a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			UInt16 arg2 = (UInt16)LuaScriptMgr.GetNumber(L, 3);
			NetworkMessage obj = new NetworkMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NetworkMessage.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	// The indexed object in slot 1; a script table or a nil C# reference is a Lua error.
	static NetworkMessage Self(IntPtr L, string name)
	{
		NetworkMessage obj = (NetworkMessage)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name " + name);
			else
				LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil(c#) value");
		}

		return obj;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Message(IntPtr L)
	{
		LuaScriptMgr.Push(L, Self(L, "Message").Message);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ErrorCode(IntPtr L)
	{
		LuaScriptMgr.Push(L, Self(L, "ErrorCode").ErrorCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		LuaScriptMgr.Push(L, Self(L, "Name").Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Message(IntPtr L)
	{
		// The value comes from slot 3, after object and key: a table or nil.
		Self(L, "Message").Message = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ErrorCode(IntPtr L)
	{
		Self(L, "ErrorCode").ErrorCode = (UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		Self(L, "Name").Name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}
}
