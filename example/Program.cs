/*
 * Runs the example scene frame by frame through one whole shot and prints what the game's scripts
 * did to the camera, the arrow and the time scale along the way. Each stage first sets the finger
 * state with ExampleScene.Touch and then runs frames through Frames, which calls ExampleScene.Step
 * once per frame.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the game's scripts. It builds the objects, starts
/// GameManager and ArrowNum, swipes, then draws, shoots, hits and resets, printing each stage.
/// </summary>
public static class Program
{
    static Camera camera;

    public static void Main()
    {
        ExampleScene.Build(AppContext.BaseDirectory);
        camera = ExampleScene.MainCamera.GetComponent<Camera>();
        Frames(2);

        Console.WriteLine("== a swipe to the right");
        ExampleScene.Touch(TouchPhase.Began, new Vector2(100, 300));
        Frames(1);
        ExampleScene.Touch(TouchPhase.Moved, new Vector2(400, 310));
        Frames(1);
        ExampleScene.Touch(TouchPhase.Ended, new Vector2(400, 310));
        Frames(1);
        // Input.touches keeps whatever was last set, so without this the Ended touch would be seen
        // again on every later frame.
        ExampleScene.Touch(null);
        Frames(1);

        Console.WriteLine("== the draw");
        ExampleScene.Touch(TouchPhase.Began, new Vector2(640, 360));
        Frames(1);
        // The finger stays down at one spot for the next 60 frames, and the field of view is
        // printed every 10.
        ExampleScene.Touch(TouchPhase.Stationary, new Vector2(640, 360));
        for (int i = 0; i < 6; i++)
        {
            Frames(10);
            Console.WriteLine("field of view " + camera.fieldOfView.ToString("0.0"));
        }

        Console.WriteLine("== the release and the flight");
        ExampleScene.Touch(TouchPhase.Ended, new Vector2(640, 360));
        Frames(1);
        ExampleScene.Touch(null);
        GameObject arrow = GameObject.Find("MainCamera/paonan/jian1");
        // Ends once the arrow has been parented to the target, which is how a hit shows, or after
        // 400 frames.
        for (int i = 0; i < 400 && arrow.transform.parent != ExampleScene.Target.transform; i++)
        {
            if (i % 20 == 0)
                Console.WriteLine("arrow at " + arrow.transform.position + ", time scale " + Time.timeScale.ToString("0.00"));
            Frames(1);
        }

        Console.WriteLine("== the hit: the arrow sits on " + arrow.transform.parent.name + " at " + arrow.transform.position);
        // Waits up to 400 frames for the main camera to be turned back on.
        for (int i = 0; i < 400 && !camera.enabled; i++)
            Frames(1);
        Console.WriteLine("== the reset: main camera on " + camera.enabled + ", field of view " + camera.fieldOfView
            + ", camera at " + camera.transform.position + ", time scale " + Time.timeScale);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            ExampleScene.Step();
    }
}
