-- A panel with a KToggleGroup of three KToggles, found again under the panel and selected.
local Ui = {}

function Ui.run()
	local GameObject, KToggleGroup, KToggle = UnityEngine.GameObject, Game.UI.KToggleGroup, Game.UI.KToggle
	local panel = GameObject.New('Panel')
	local tabs = GameObject.New('Tabs')
	tabs.transform.parent = panel.transform
	local group = tabs:AddComponent(KToggleGroup.GetClassType())
	for i = 0, 2 do
		local tab = GameObject.New('Tab' .. i)
		tab.transform.parent = tabs.transform
		-- A KToggle shows its selection on its child "checkmark".
		GameObject.New('checkmark').transform.parent = tab.transform
		group:RegisterToggle(tab:AddComponent(KToggle.GetClassType()))
	end

	local found = GameObject.Find('Tabs'):GetComponent(KToggleGroup.GetClassType())
	print('[run] ui: found', found.name, 'under', panel.transform:Find('Tabs').parent.name,
		'same', found == group, 'selected', found.SelectIndex)
	found:AddSelectChangeListener(function(key, index)
		print('[run] ui: listener', key, index)
	end, 'tabs')
	found.SelectIndex = 1
	print('[run] ui: SelectIndex = 1 ->', found.SelectIndex, 'isOn', found:get_Item(1).isOn)
	-- As a click does: the toggle turns on and the group tells its listeners.
	found:GetChild('Tab2'):GetComponent(KToggle.GetClassType()).isOn = true
	print('[run] ui: Tab2 on ->', found.SelectIndex, 'Tab1 isOn', found:get_Item(1).isOn,
		'checkmarks', found:GetChild('Tab1/checkmark').activeSelf, found:GetChild('Tab2/checkmark').activeSelf)
end

return Ui
