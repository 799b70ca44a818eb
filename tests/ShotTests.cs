/*
 * Drives the example scene through TestGame by faking touches and stepping frames, then checks the
 * camera, time scale, arrow objects and recorded Lua callbacks. Hold presses one screen point,
 * keeps it for a given number of frames, releases it and clears the touch. The shot tests differ
 * only in how long the press lasts and what follows it.
 */
using UnityEngine;
using Xunit;

// ArrowNum and UserInput as the frame step runs them, on the example's objects.
public class ShotTests
{
    /// <summary>
    /// Main does nothing; the script only appends each swipe direction to swipes, and TestGame.Lua
    /// reads them back through Test.swipes as one comma-joined string.
    /// </summary>
    const string MainLua = @"
function Main() end
swipes = {}
UserInput = {}
function UserInput.SliderEventCallBack(direction, x, y) swipes[#swipes + 1] = direction end
Test = {}
function Test.swipes() return table.concat(swipes, ',') end
";

    static Camera MainCamera
    {
        get { return ExampleScene.MainCamera.GetComponent<Camera>(); }
    }

    static void Hold(int frames)
    {
        ExampleScene.Touch(TouchPhase.Began, new Vector2(640, 360));
        TestGame.Frames(1);
        ExampleScene.Touch(TouchPhase.Stationary, new Vector2(640, 360));
        TestGame.Frames(frames);
        ExampleScene.Touch(TouchPhase.Ended, new Vector2(640, 360));
        TestGame.Frames(1);
        ExampleScene.Touch(null);
    }

    [Fact]
    public void AFullShotFliesHitsAndResets()
    {
        TestGame.Start(MainLua);
        GameObject template = GameObject.Find("MainCamera/paonan/paonan_jian");
        Hold(60);
        // Sixty held frames narrow the field of view from its resting 60 to about 50.
        Assert.InRange(MainCamera.fieldOfView, 49.8f, 50.01f);
        GameObject arrow = GameObject.Find("MainCamera/paonan/jian1");
        Assert.NotNull(arrow);
        Assert.False(MainCamera.enabled);
        Assert.True(GameObject.Find("MainCamera/Camera2").GetComponent<Camera>().enabled);
        Assert.InRange(Time.timeScale, 0.5f, 0.6f);
        Vector3 start = arrow.transform.position;
        TestGame.Frames(20);
        Vector3 flown = arrow.transform.position - start;
        // Over 20 frames the arrow moves more than 0.2 along world x, while y and z stay within
        // 0.01.
        Assert.True(flown.x > 0.2f && System.Math.Abs(flown.y) < 0.01f && System.Math.Abs(flown.z) < 0.01f);

        TestGame.Until(() => arrow.transform.parent == ExampleScene.Target.transform);
        TestGame.Until(() => MainCamera.enabled);
        Assert.Equal(60f, MainCamera.fieldOfView);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(5, 1.3f, 50), ExampleScene.MainCamera.transform.localPosition);
        Assert.False(GameObject.Find("MainCamera/Camera2").GetComponent<Camera>().enabled);
        Assert.NotNull(template.transform.FindChild("arrow"));
        Assert.NotNull(template.transform.FindChild("Tral"));
        Assert.Same(ExampleScene.Target.transform, arrow.transform.parent);
    }

    [Fact]
    public void AMissOnTheGroundResets()
    {
        TestGame.Start(MainLua);
        Hold(60);
        TestGame.Frames(5);
        GameObject ground = new GameObject("ground");
        // Delivers a trigger hit from a collider on an object named ground, as a miss on the
        // ground would.
        GameObject.Find("MainCamera/paonan/jian1").SendMessage("OnTriggerEnter", ground.AddComponent<CapsuleCollider>());
        TestGame.Until(() => MainCamera.enabled);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AnEarlyReleaseShootsNothing()
    {
        TestGame.Start(MainLua);
        // Twenty held frames are too short, so no jian1 appears and the camera keeps its 60 field
        // of view.
        Hold(20);
        TestGame.Frames(5);
        Assert.Null(GameObject.Find("MainCamera/paonan/jian1"));
        Assert.Equal(60f, MainCamera.fieldOfView);
        Assert.True(MainCamera.enabled);
    }

    [Fact]
    public void SwipesReportRightAndLeftButNotUp()
    {
        TestGame.Start(MainLua);
        // Each swipe starts at (100,300): the first ends 300 to the right, the second 300 to the
        // left, the third 300 up. Only the first two are reported, as 0 and 2.
        Vector2[] ends = { new Vector2(400, 310), new Vector2(-200, 290), new Vector2(110, 600) };
        foreach (Vector2 end in ends)
        {
            ExampleScene.Touch(TouchPhase.Began, new Vector2(100, 300));
            TestGame.Frames(1);
            ExampleScene.Touch(TouchPhase.Moved, end);
            TestGame.Frames(2);
            ExampleScene.Touch(TouchPhase.Ended, end);
            TestGame.Frames(1);
            ExampleScene.Touch(null);
            TestGame.Frames(1);
        }
        Assert.Equal("0,2", TestGame.Lua("swipes"));
    }
}
