-- The main module of the scripted run (tests/data/run, not shipped with the game). It asks
-- LuaBinder for the game's types, starts each job and prints what the C# side gives back.
-- StartUp requires it and keeps its OnApplicationPause.
local Main = {}

-- A type reaches the members of its nearest bound base, so 'Object' gives components a name.
for _, key in ipairs({'NetworkManager', 'ResourceManager', 'WWWLoader', 'LevelLoader', 'WWW',
	'TextAsset', 'Application', 'Object', 'GameObject', 'Transform', 'Game_UI_KToggleGroup',
	'Game_UI_KToggle', 'UnityEngine_UI_Toggle', 'FightLand_LandData', 'FightLand_Land',
	'FightLand_WalkOnLandResult', 'FightLand_LandPos', 'DateTimeUtil', 'FileUtil', 'NewFNSdk'}) do
	LuaBinder.Bind(key)
end

-- The script folder; the run's data sits beside the scripts.
RUN_DIR = os.getenv('GAME_LUA_DIR')

-- The jobs that finish in later frames; each calls done(name) from its callback.
local waiting = {net = true, prefab = true, text = true, download = true, save = true,
	level = true, sdk_init = true, sdk_login = true}
local frame = 0

function done(name)
	waiting[name] = nil
	print(string.format('[run] frame %d: %s done', frame, name))
end

-- Called by LuaManager each frame, before NetworkManager.Update hands out the network events.
function Update(dt)
	frame = frame + 1
	if waiting and next(waiting) == nil then
		print(string.format('[run] all jobs done by frame %d', frame))
		waiting = nil
	end
end

function Main.OnApplicationPause(isPause)
	print('[run] pause', isPause)
end

require('Run.Net').start()
require('Run.Assets').start()
require('Run.Ui').run()
require('Run.Tools').run()

return Main
