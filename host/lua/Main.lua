-- The example: plays the lyric file beside this script through the Lyric.KRCPlayer wrap and
-- prints each sentence and word that the player calls back with.
local folder = debug.getinfo(1, "S").source:match("^@(.*[/\\])") or "./"

function Main()
    local player = Lyric.KRCPlayer.New(folder .. "song.krc",
        function(lyric) print("sentence " .. lyric.kLyricIndex .. ", " .. lyric.offsetTime .. " ms in: " .. lyric:GetCurrentWords(0, true)) end,
        function(word) print("  word " .. word.kwordIndex .. ": " .. word.word) end)
    for time = 0, 6000, 250 do
        player:OnUpdate(time)
    end
    print("vertical: " .. Lyric.KRCPlayer.H2V("Hi"))
end
