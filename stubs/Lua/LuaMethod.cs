// Replacement of the Lua bridge on KeraLua: the entries of a wrapper's registration tables.
// Global namespace, as the wrappers name them without a using.
using LuaInterface;

// A method (or, in the enum form of RegisterLib, a value getter) under its Lua name.
public struct LuaMethod
{
	public string name;
	public LuaCSFunction func;

	public LuaMethod(string name, LuaCSFunction func)
	{
		this.name = name;
		this.func = func;
	}
}

// A field or property: getter (self, key) and setter (self, key, value); either may be null.
public struct LuaField
{
	public string name;
	public LuaCSFunction getter;
	public LuaCSFunction setter;

	public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
	{
		this.name = name;
		this.getter = getter;
		this.setter = setter;
	}
}
