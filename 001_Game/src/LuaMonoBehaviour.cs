// LuaMonoBehaviour (the name LuaMonoBehaviourWrap gives the scripts) is UIMonoBehaviour: one class
// under two names.
global using LuaMonoBehaviour = UIMonoBehaviour;
