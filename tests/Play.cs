using System;
using System.IO;
using UnityEngine;

// Starts each test on an empty world; the scripts' shared flags start as in a new game.
static class Play
{
    public static void Fresh()
    {
        Host.Reset();
        ZombieCharacterstics.zombieAttackOn = false;
        ZombieCharactersticsRight.zombieAttackOnRight = false;
        PlayerScript2.playerFace = "left";
        PopUpMenuScriptInGame.PopupExitMenuActive = false;
        GameScene.Prefabs();
    }

    // Puts a fresh copy of a prefab on the ground at x, as the wave generators do.
    public static T Spawn<T>(string prefab, float x)
    {
        var spawned = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
        spawned.transform.position = new Vector3(x, GameScene.Ground, 0f);
        return spawned.GetComponent<T>();
    }

    // What the scripts print through Debug.Log while the action runs.
    public static string Logged(Action action)
    {
        var was = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(was); }
        return log.ToString();
    }
}
