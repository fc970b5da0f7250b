// Does the engine's part: builds the scene the scripts expect, sends them the engine's messages,
// runs a second of frames and prints where things ended up.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Networking;
using UnityStandardAssets.CrossPlatformInput;

// The object named NetworkManager carries the background camera together with CameraInitial.
GameObject networkManager = new GameObject("NetworkManager");
networkManager.AddComponent<Camera>();
networkManager.AddComponent<CameraInitial>();
// The MainCamera tag is what Camera.main searches for, so without it Camera.main finds no camera.
GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<Camera_Follow>();

// Builds one player. The Player tag lets FindGameObjectsWithTag find it. The isLocalPlayer flag on
// NetworkIdentity, which NetworkBehaviour.isLocalPlayer reads, marks only the first player as
// local.
GameObject Player(string name, bool local)
{
    GameObject player = new GameObject(name) { tag = "Player" };
    player.AddComponent<NetworkIdentity>().isLocalPlayer = local;
    player.AddComponent<Rigidbody2D>();
    player.AddComponent<Animator>();
    player.AddComponent<Collider2D>();
    player.AddComponent<Player_Movement>();
    player.AddComponent<AdWhenTouched>().currentPlayer = player;
    return player;
}
GameObject localPlayer = Player("Local player", true);
GameObject remotePlayer = Player("Remote player", false);

GameObject slime = new GameObject("Slime");
// At (3, 1) the slime is about 3.16 from both players at the origin, which is inside chaseDistance
// 4.
slime.transform.position = new Vector3(3, 1, 0);
slime.AddComponent<Rigidbody2D>();
slime.AddComponent<NetworkIdentity>();
SlimeControllerV2 controller = slime.AddComponent<SlimeControllerV2>();
controller.chaseDistance = 4;
controller.chaseSpeed = 2;
controller.timeBetweenMoves = 0.5f;
controller.timeToMove = 0.5f;
slime.AddComponent<FindClosestPlayer>();

GameObject pad = new GameObject("Warp pad");
// The nested initializer sets position on the Transform the new GameObject already has rather than
// replacing it. The target joins the scene list but not the scene array.
pad.AddComponent<Warp>().warpTarget = new GameObject("Warp target") { transform = { position = new Vector3(10, 10, 0) } }.transform;

GameObject[] scene = { networkManager, mainCamera, localPlayer, remotePlayer, slime, pad };
Screen.height = 800;
foreach (GameObject g in scene)
{
    g.SendMessage("Start");
}
// This is sent only to the local player, after every object has had Start.
localPlayer.SendMessage("OnStartLocalPlayer");
Advertisement.loaded = true;

// The joystick held right for 50 frames.
CrossPlatformInputManager.SetAxis("Horizontal", 1);
// 50 frames of 0.02 s make up the one second the run covers.
Time.deltaTime = 0.02f;
for (int frame = 0; frame < 50; frame++)
{
    foreach (GameObject g in scene)
    {
        g.SendMessage("FixedUpdate");
    }
    // Physics runs between each frame's FixedUpdate pass and its Update pass, so Update sees the
    // positions this step produced.
    Physics2D.Simulate(Time.deltaTime);
    foreach (GameObject g in scene)
    {
        g.SendMessage("Update");
    }
}
Console.WriteLine("Local player at " + localPlayer.transform.position + ", slime at " + slime.transform.position);
Console.WriteLine("Camera at " + mainCamera.transform.position + ", orthographicSize " + mainCamera.GetComponent<Camera>().orthographicSize);

slime.GetComponent<FindClosestPlayer>().Example();
// The remote player touches the local one while the ad is still marked loaded.
localPlayer.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = remotePlayer });
pad.SendMessage("OnTriggerEnter2D", localPlayer.GetComponent<Collider2D>());
Console.WriteLine("Local player at " + localPlayer.transform.position);
