-- The example's Lua entry: GameManager runs Main() once the wraps are bound.
UserInput = {}

-- UserInput.SliderEvent hands each swipe here: direction 0 is right, 2 is left.
function UserInput.SliderEventCallBack(direction, x, y)
    print(string.format("Lua: swipe direction %d from viewport (%.2f, %.2f)", direction, x, y))
end

function Main()
    print("Lua: Main() started")
end
