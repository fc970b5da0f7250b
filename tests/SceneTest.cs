/*
 * Resets the shared static state before every test (scene list, time step, screen height, joystick
 * axes and ad readiness) and captures console output. It also gives test classes helpers to send a
 * message to several objects and to build positioned things and players.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Networking;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The scene, clock, joystick and ad service are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test on an empty scene and records what the scripts log.
public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        GameObject.ClearScene();
        // Every test starts from a 0.1 s step, and the expected positions and tick counts in the
        // tests are worked out from it.
        Time.deltaTime = 0.1f;
        Screen.height = 800;
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        Advertisement.loaded = false;
        // Debug.Log writes through Console, so from here on Log collects every line the scripts
        // log; Dispose puts the original writer back.
        Console.SetOut(log);
    }

    protected string Log => log.ToString();

    public void Dispose() => Console.SetOut(console);

    protected static void Send(string message, params GameObject[] objects)
    {
        foreach (GameObject g in objects)
        {
            g.SendMessage(message);
        }
    }

    protected static GameObject Thing(string name, float x, float y)
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        return thing;
    }

    protected static GameObject Player(string name, float x, float y, bool local = false)
    {
        GameObject player = Thing(name, x, y);
        player.tag = "Player";
        player.AddComponent<NetworkIdentity>().isLocalPlayer = local;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        return player;
    }
}
