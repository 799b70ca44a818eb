using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

/// <summary>
/// The engine's part for the example and the tests: builds in code the objects that the game's
/// scripts look up (no scenes, no art), feeds touches and delivers the trigger message when the
/// flying arrow reaches the target.
/// </summary>
public static class ExampleScene
{
    public static GameObject Game, MainCamera, Target;

    /// <summary>A fresh scene with GameManager and ArrowNum on "Game"; Lua comes from dataPath/Lua/Main.lua.</summary>
    public static void Build(string dataPath)
    {
        EngineLoop.Clear();
        Application.dataPath = dataPath;
        MainCamera = Add(null, "MainCamera", new Vector3(5, 1.3f, 50));
        MainCamera.transform.localRotation = Quaternion.Euler(0, 90, 0);
        MainCamera.AddComponent<Camera>();
        Add(MainCamera, "Camera2", Vector3.zero).AddComponent<Camera>();
        GameObject paonan = Add(MainCamera, "paonan", new Vector3(0, 0.46f, -0.15f));
        // The arrow template, with its effects and bones.
        GameObject jian = Add(paonan, "paonan_jian", new Vector3(0, -0.46f, 0.15f));
        jian.AddComponent<CapsuleCollider>().enabled = false;
        jian.AddComponent<triggerArrow>().enabled = false;
        GameObject shader = Add(jian, "arrow", Vector3.zero);
        Add(shader, "1/light", Vector3.zero).AddComponent<ParticleSystem>();
        Add(shader, "1/zhuanzhuan", Vector3.zero).AddComponent<ParticleSystem>();
        Add(jian, "1", Vector3.zero).AddComponent<ParticleSystem>();
        Add(jian, "Tral", Vector3.zero);
        Add(jian, "R_DLRB_jian/Bone_jiantou", new Vector3(0, 0, 0.5f));
        Add(jian, "Weapon_01_J/Weapon_01_J", Vector3.zero).AddComponent<Animator>();
        // The archer and the bow, whose aiming bone lies one unit ahead of the camera.
        GameObject man = Add(paonan, "Arm_Man_WZL", Vector3.zero);
        man.AddComponent<Animator>();
        GameObject bow = Add(man, "Bone_GD_gong/Weapon_01_G/Weapon_01_G", Vector3.zero);
        bow.AddComponent<Animator>();
        Add(bow, "Weapon_01_M/Weapon_01_M/Bone_MiaoZhunDian", new Vector3(0, -0.46f, 1.15f));
        Target = Add(null, "target", new Vector3(8, 1.3f, 50));
        Target.tag = "targetCam";
        Target.AddComponent<CapsuleCollider>();
        Add(null, "UICamera", Vector3.zero).AddComponent<Camera>();
        Add(null, "WebViewDemo", Vector3.zero).AddComponent<Text>();
        Game = new GameObject("Game");
        Game.AddComponent<GameManager>();
        Game.AddComponent<ArrowNum>();
    }

    static GameObject Add(GameObject parent, string path, Vector3 localPosition)
    {
        GameObject node = parent;
        foreach (string name in path.Split('/'))
        {
            Transform child = node == null ? null : node.transform.FindChild(name);
            if (child == null)
            {
                GameObject made = new GameObject(name);
                if (node != null)
                    made.transform.SetParent(node.transform);
                made.transform.localPosition = Vector3.zero;
                made.transform.localRotation = Quaternion.identity;
                node = made;
            }
            else
                node = child.gameObject;
        }
        node.transform.localPosition = localPosition;
        return node;
    }

    /// <summary>The first finger at position in phase, or no finger (phase null).</summary>
    public static void Touch(TouchPhase? phase, Vector2 position = default(Vector2))
    {
        Touch t = new Touch();
        if (phase != null)
        {
            t.phase = phase.Value;
            t.position = position;
        }
        Input.touches = phase == null ? new Touch[0] : new[] { t };
    }

    /// <summary>
    /// One frame, then the engine's trigger: an arrow with its collider on that is within 0.3 of
    /// the target gets OnTriggerEnter(the target's collider).
    /// </summary>
    public static void Step()
    {
        EngineLoop.Step();
        GameObject arrow = GameObject.Find("MainCamera/paonan/jian1");
        if (arrow != null && arrow.GetComponent<CapsuleCollider>().enabled && arrow.transform.parent != Target.transform
            && Vector3.Distance(arrow.transform.position, Target.transform.position) < 0.3f)
            arrow.SendMessage("OnTriggerEnter", Target.GetComponent<CapsuleCollider>());
    }
}
