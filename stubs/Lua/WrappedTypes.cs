// Replacement of the Lua bridge on KeraLua: DelegateFactory and LuaEnumType, the two bridge
// types that only their Lua wrappers (DelegateFactoryWrap, LuaEnumTypeWrap) name. Nothing of
// them is called. Global namespace, as LuaBinder's keys name them.
public static class DelegateFactory
{
}

public class LuaEnumType
{
}
