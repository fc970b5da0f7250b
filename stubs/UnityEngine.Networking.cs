// Stand-in for Unity's old networking layer (UnityEngine.Networking): one host that is server and client
// at once, so [Server] and [Command] methods just run where they are called. No real networking.
using System;

namespace UnityEngine.Networking
{
    public class ServerAttribute : Attribute
    {
    }

    public class CommandAttribute : Attribute
    {
    }

    public struct NetworkInstanceId
    {
        public uint Value;
    }

    public class NetworkIdentity : Component
    {
        static uint lastId;

        public readonly NetworkInstanceId netId = new NetworkInstanceId { Value = ++lastId };

        // Set by the host on the player object this client controls.
        public bool isLocalPlayer;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer => GetComponent<NetworkIdentity>().isLocalPlayer;

        public virtual void OnStartLocalPlayer()
        {
        }
    }
}
