-- Asset bundles (GAME_BUNDLE_DIR), downloads through WWWLoader and a level through LevelLoader.
local Assets = {}

function Assets.start()
	local rm = ResourceManager.instance
	rm:LoadAssetGo('Hero', function(go)
		local t = go.transform
		print('[run] bundle: prefab', go.name, 'children', t.childCount,
			'body/sword', t:Find('body/sword').name, 'active', go.activeSelf)
		done('prefab')
	end, nil)
	rm:LoadAssetTextAs('greeting', function(asset)
		print('[run] bundle: text', asset.name, asset.text)
		done('text')
	end, 'hero')

	local url = 'file://' .. RUN_DIR .. '/download.txt'
	WWWLoader.LoadAsync(url, function(www)
		print('[run] www: error', www.error, 'bytes', #www.bytes, 'text', www.text)
		done('download')
	end)
	local save = UnityEngine.Application.persistentDataPath .. '/run/download.txt'
	WWWLoader.LoadAndSave(url, save, function(www)
		print('[run] www: saved', FileUtil.Exists(save), 'file text', FileUtil.ReadAllText(save))
		done('save')
	end)

	LevelLoader.LoadLevelAsync('Arena', function(name)
		print('[run] level: loaded', name)
		done('level')
	end)
end

return Assets
