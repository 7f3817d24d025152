// Stand-in for Unity Netcode for GameObjects: the host spawns a NetworkObject as server or as client,
// which calls OnNetworkSpawn; a NetworkVariable raises OnValueChanged when its value changes; a [ClientRpc]
// method runs where it is called, as on a host. There is no transport: a client's variables take a value
// when the host sets it, as if it had arrived. Not Netcode: a small working replacement.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Netcode
{
    public enum NetworkVariableReadPermission
    {
        Everyone,
        Owner
    }

    public enum NetworkVariableWritePermission
    {
        Server,
        Owner
    }

    public class NetworkVariable<T>
    {
        public delegate void OnValueChangedDelegate(T previousValue, T newValue);

        public OnValueChangedDelegate OnValueChanged;

        private T _value;

        public NetworkVariable(T value = default, NetworkVariableReadPermission readPerm = NetworkVariableReadPermission.Everyone,
            NetworkVariableWritePermission writePerm = NetworkVariableWritePermission.Server)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }

                var previous = _value;
                _value = value;
                OnValueChanged?.Invoke(previous, value);
            }
        }
    }

    public class NetworkObject : MonoBehaviour
    {
        public bool IsSpawned { get; private set; }

        public bool IsServer { get; private set; }

        /// <summary>Spawns the object on this machine as the server or as a client.</summary>
        public void Spawn(bool asServer)
        {
            IsServer = asServer;
            IsSpawned = true;
            foreach (var behaviour in GetComponentsInChildren<NetworkBehaviour>(true))
            {
                behaviour.OnNetworkSpawn();
            }
        }
    }

    public abstract class NetworkBehaviour : MonoBehaviour
    {
        public NetworkObject NetworkObject => GetComponentInParent<NetworkObject>(true);

        public bool IsServer => NetworkObject && NetworkObject.IsSpawned && NetworkObject.IsServer;

        public virtual void OnNetworkSpawn()
        {
        }

        public virtual void OnNetworkDespawn()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute
    {
    }
}
