/*
 * Wraps a Unity GameObject and, once at construction, caches its descriptor component and the
 * first VarwinObject found on it or its descendants.
 */
using Evvavo;
using UnityEngine;

namespace Evvavo.Types.SMVehRocketUSSR02_3c4a3e86bd05429a9b2d4c770644ec23
{
    public class SMVehRocketUSSR02Wrapper : Wrapper
    {
        public readonly Evvavo.Public.VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly Evvavo.Public.VarwinObject VarwinObject_0;

        public SMVehRocketUSSR02Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Evvavo.Public.VarwinObjectDescriptor>();
            // Passing true makes the search include inactive children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Evvavo.Public.VarwinObject>(true);
        }
    }
}
