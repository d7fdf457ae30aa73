-- Opens a client to the server stand-in (port from GAME_SERVER_PORT) and sends echo once it is
-- connected; the echoed reply comes back decoded in the OnData event.
local Net = {}

function Net.start()
	local net = NetworkManager.Instance
	net:InitProtocol(FileUtil.ReadAllText(RUN_DIR .. '/protocol.txt'))
	net:SetCb(function(e)
		if e.name == 'onConnected' then
			print('[run] net: connected', e.client, e.is_ok)
			if e.is_ok then
				net:Send(e.client, 'echo', {n = -42, s = 'h\u{e9}llo',
					items = {{id = 7, name = 'sword'}, {id = 9, name = 'shield'}}})
			else
				done('net')
			end
		elseif e.name == 'OnData' then
			local m = e.msg
			print(string.format('[run] net: reply %s err=%d n=%d s=%s items[7]=%s items[9]=%s',
				e.code, e.err, m.n, m.s, m.items[7].name, m.items[9].name))
			net:Close(e.client)
			done('net')
		else
			print('[run] net:', e.name, e.client)
		end
	end)
	local port = tonumber(os.getenv('GAME_SERVER_PORT') or '9100')
	local id = net:NewClient('127.0.0.1', port, '127.0.0.1', port)
	print('[run] net: client', id, 'to port', port)
end

return Net
