/*
 * Tests ThirdPersonUserControl from Lua: moving by input, reporting through onMove, the camera
 * following within a boundary, and a remote MoveTo that ends with a stop callback.
 * AttachFollowDriver places an item from its followed transforms and offsets. TargetFollow keeps
 * an object at its target plus an offset.
 */
using UnityEngine;
using Xunit;

public class FollowTests
{
    [Fact]
    public void ThirdPersonControlFromLuaMovesReportsAndFollows()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            moves = {}
            function Main() end
            function control(ctrl)
                ctrl.phase = 0.25
                ctrl.moveSpeed = 2
                ctrl.onMove = function(pos, t, moving) moves[#moves + 1] = tostring(moving) end
            end
            function remote(ctrl, target)
                ctrl.isServer = false
                ctrl:addStopMoveCallback(function() stopped = true end)
                go = function() ctrl:MoveTo(target, 0, false) end
            end");
        Camera camera = Camera.main;
        // With the camera at zero rotation, the Horizontal axis moves the dancer along world +x.
        camera.transform.eulerAngles = new Vector3(0, 0, 0);
        ThirdPersonUserControl local = new GameObject("dancer").AddComponent<ThirdPersonUserControl>();
        lua.GetFunction("control").Call(local);
        InputManager.SetAxis("Horizontal", 1f);
        // The axis is held for 60 frames, then released for 5. The dancer ends near x = 2 with z
        // unchanged. onMove reports true four times while moving and false once it stops.
        Engine.Run(60);
        InputManager.SetAxis("Horizontal", 0f);
        Engine.Run(5);
        Assert.Equal(2f, local.transform.position.x, 1);
        Assert.Equal(0f, local.transform.position.z, 3);
        Assert.Equal("true,true,true,true,false", lua.Eval("return table.concat(moves, ',')"));
        // The camera sits at the dancer's position plus (0, 1.11111128, -4).
        Assert.Equal(local.transform.position + new Vector3(0, 1.11111128f, -4), camera.transform.position);
        // The boundary caps x at 1, so after a frame the camera stops at x = 1 though the dancer
        // is at 2.
        local.setBoundry(new Vector3(-1, 0, -10), new Vector3(1, 5, 10));
        Engine.Step();
        Assert.Equal(1f, camera.transform.position.x);

        ThirdPersonUserControl other = new GameObject("remote").AddComponent<ThirdPersonUserControl>();
        // A non-server control moves only when MoveTo is called; it reaches (0, 0, 1) exactly and
        // calls the stop callback within 80 frames, but not within 20.
        lua.GetFunction("remote").Call(other, new Vector3(0, 0, 1));
        Engine.Step();
        lua.GetFunction("go").Call();
        Engine.Run(20);
        Assert.Null(lua.Eval("return stopped"));
        Engine.Run(60);
        Assert.Equal(true, lua.Eval("return stopped"));
        Assert.Equal(new Vector3(0, 0, 1), other.transform.position);
    }

    [Fact]
    public void AttachAndTargetFollowPlaceTheirItems()
    {
        LuaStart.Run("");
        GameObject a = new GameObject("a"), b = new GameObject("b"), item = new GameObject("item");
        b.transform.position = new Vector3(2, 4, 0);
        a.transform.eulerAngles = b.transform.eulerAngles = new Vector3(0, 90, 0);
        GameObject space = new GameObject("space");
        space.transform.position = new Vector3(10, 0, 10);
        AttachFollowDriver driver = new AttachFollowDriver(space.transform);
        // The items are a at the origin and b at (2, 4, 0), both at yaw 90. With the y offset of
        // 1, the item lands at (1, 1, 0), the x and z of their midpoint, and takes their 90-degree
        // yaw.
        AttachFollowInfo info = new AttachFollowInfo { followItems = new[] { a.transform, b.transform }, followType = AttachFollowType.FROZEN_Y_POSITION, positionOffset = new Vector3(0, 1, 0) };
        driver.follow(item.transform, info);
        Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
        Assert.Equal(90f, item.transform.eulerAngles.y, 2);

        // With a local offset, (0, 0, 1) turned by the 90-degree yaw becomes (1, 0, 0), taking x
        // from 1 to 2.
        info.offsetType = OffsetSpaceType.Local;
        info.positionOffset = new Vector3(0, 0, 1);
        driver.follow(item.transform, info);
        Assert.Equal(2f, item.transform.position.x, 3);
        Assert.Equal(2f, item.transform.position.y, 3);
        Assert.Equal(0f, item.transform.position.z, 3);

        TargetFollow follower = new GameObject("follower").AddComponent<TargetFollow>();
        follower.target = a.transform;
        follower.offset = new Vector3(0, 3, 0);
        a.transform.position = new Vector3(5, 0, 0);
        // One frame puts the follower at the target's (5, 0, 0) plus the (0, 3, 0) offset.
        Engine.Step();
        Assert.Equal(new Vector3(5, 3, 0), follower.transform.position);
    }
}
