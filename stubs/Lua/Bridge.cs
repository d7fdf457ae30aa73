// Replacement of the Lua bridge on KeraLua: the Lua half of the bridge, loaded once per state.
// It wraps C# callbacks (so their errors are raised from Lua), builds class tables and the
// lookup of methods, fields and base types, and points package.path at the script folder.
public partial class LuaScriptMgr
{
	// Arguments: the __gc function, the script folder patterns, the generic __index, __newindex
	// and __len.
	const string BridgeChunk = @"
local gc, path, gindex, gnewindex, glen = ...
local G = _ENV
local rawget, rawset, rawequal, error, tostring, pairs, setmetatable =
	rawget, rawset, rawequal, error, tostring, pairs, setmetatable
local traceback, gmatch = debug.traceback, string.gmatch

package.path = path .. package.path

-- A C# callback that failed returns ERR and the message: raise it here, in Lua.
local ERR = {}

local function check(...)
	local first, msg = ...
	if rawequal(first, ERR) then
		error(msg, 0)
	end
	return ...
end

local function wrap(f)
	return function(...)
		return check(f(...))
	end
end

-- Per class table: field getters, field setters, registered base class table.
local GET = setmetatable({}, {__mode = 'k'})
local SET = setmetatable({}, {__mode = 'k'})
local BASE = setmetatable({}, {__mode = 'k'})

-- Methods, then field getters (self, key), then the same on the base classes.
local function lookup(cls, o, k)
	local c = cls
	while c do
		local v = rawget(c, k)
		if v ~= nil then
			return v
		end
		local g = GET[c][k]
		if g then
			return g(o, k)
		end
		c = BASE[c]
	end
	return nil
end

-- Field setter (self, key, value); unknown keys land in a class table, not on an instance.
local function assign(cls, o, k, v, static)
	local c = cls
	while c do
		local s = SET[c][k]
		if s then
			return s(o, k, v)
		end
		if GET[c][k] then
			error('field or property ' .. tostring(k) .. ' is read-only', 2)
		end
		c = BASE[c]
	end
	if static then
		return rawset(o, k, v)
	end
	error('field or property ' .. tostring(k) .. ' does not exist', 2)
end

-- The table at a dotted name under the globals, made if missing.
local function at(name)
	local t = G
	for part in gmatch(name, '[^%.]+') do
		local n = rawget(t, part)
		if n == nil then
			n = {}
			rawset(t, part, n)
		end
		t = n
	end
	return t
end

local B = {}
B.ERR = ERR
B.objects = setmetatable({}, {__mode = 'v'})
B.generic = {__gc = gc, __index = wrap(gindex), __newindex = wrap(gnewindex), __len = wrap(glen)}

function B.traceback(msg)
	return traceback(msg, 2)
end

function B.get(t, k)
	return t[k]
end

function B.set(t, k, v)
	t[k] = v
end

function B.setbase(cls, base)
	BASE[cls] = base
end

-- A class table: static table of its type and metatable of its instances.
function B.register(name, methods, getters, setters)
	local cls = at(name)
	for k, f in pairs(methods) do
		rawset(cls, k, wrap(f))
	end
	local g, s = GET[cls] or {}, SET[cls] or {}
	for k, f in pairs(getters) do
		g[k] = wrap(f)
	end
	for k, f in pairs(setters) do
		s[k] = wrap(f)
	end
	GET[cls], SET[cls] = g, s
	local function index(o, k)
		return lookup(cls, o, k)
	end
	rawset(cls, '__index', index)
	rawset(cls, '__newindex', function(o, k, v)
		return assign(cls, o, k, v, false)
	end)
	rawset(cls, '__gc', gc)
	setmetatable(cls, {__index = index, __newindex = function(t, k, v)
		return assign(cls, t, k, v, true)
	end})
	return cls
end

-- An enum: a table of its values; IntToEnum stays a function.
function B.register_enum(name, fns)
	local t = at(name)
	for k, f in pairs(fns) do
		if k == 'IntToEnum' then
			rawset(t, k, wrap(f))
		else
			rawset(t, k, check(f()))
		end
	end
	return t
end

-- A plain library of functions.
function B.register_lib(name, fns)
	local t = at(name)
	for k, f in pairs(fns) do
		rawset(t, k, wrap(f))
	end
	return t
end

return B
";
}
