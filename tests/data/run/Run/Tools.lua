-- FightLand (tests/data/fightland_land.txt), DateTimeUtil, FileUtil and the SDK, which refuses
-- the login.
local Tools = {}

function Tools.run()
	local data
	FightLand.LandData.New():load(RUN_DIR .. '/../fightland_land.txt', function(d) data = d end)
	local land = FightLand.Land.New()
	land:init(data)
	local r = land:walk_on_land(3, 1, 1, 3, 1)
	print('[run] fightland: cell(4,2)', data:get_data(4, 2), 'walk: times', r.walk_times,
		'remain', r.remain_step, 'to', r.target_pos.x, r.target_pos.y)

	print('[run] DateTimeUtil.now_millisecond', string.format('%.0f', DateTimeUtil.now_millisecond()))

	local file = UnityEngine.Application.persistentDataPath .. '/run-note.txt'
	FileUtil.WriteAllText(file, 'first\nsecond')
	local lines = FileUtil.ReadAllLines(file)
	print('[run] FileUtil:', FileUtil.Exists(file), #lines, lines[2])

	NewFNSdk.callLuaDelegate = function(act, msg)
		print('[run] sdk:', act, msg)
		if act == 'ACT_SDK_INIT_FINISH' then
			print('[run] sdk: supports logout', NewFNSdk.IsSupportFunction('logout'))
			done('sdk_init')
			NewFNSdk.Login()
		elseif act == 'ACT_LOGIN_FAILED' then
			done('sdk_login')
		end
	end
	NewFNSdk.Init()
end

return Tools
