-- The game's main module. StartUp requires it at start and keeps its OnApplicationPause.
local Main = {}

print("Main.Main loaded")

function Main.OnApplicationPause(isPause)
	Main.paused = isPause
	print("Main.OnApplicationPause", isPause)
end

return Main
