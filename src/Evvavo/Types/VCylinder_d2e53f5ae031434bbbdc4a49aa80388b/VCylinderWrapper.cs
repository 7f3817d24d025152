/*
 * Wraps a GameObject and caches, at construction, its descriptor, the first VarwinObject under it
 * (inactive ones included) and a NetworkObject found by name in the descriptor's component list.
 */
using System.Linq;

namespace Evvavo.Types.VCylinder_d2e53f5ae031434bbbdc4a49aa80388b
{
    public class VCylinderWrapper : Wrapper
    {
        public readonly Evvavo.Public.VarwinObjectDescriptor VarwinObjectDescriptor; 
        public readonly Evvavo.Public.VarwinObject VarwinObject_0; 
        public readonly Unity.Netcode.NetworkObject NetworkObject_0; 

        public VCylinderWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Evvavo.Public.VarwinObjectDescriptor>();
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Evvavo.Public.VarwinObject>(true);
            // With no entry named "NetworkObject_0", the field stays null; an entry of another
            // type makes the cast throw.
            NetworkObject_0 = (Unity.Netcode.NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
