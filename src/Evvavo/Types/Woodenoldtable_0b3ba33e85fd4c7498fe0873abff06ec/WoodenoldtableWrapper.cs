/*
 * Wraps a table's GameObject, looking up its VarwinObjectDescriptor and table component once in
 * the constructor and exposing both as readonly fields.
 */
using UnityEngine;
using Evvavo;
using Evvavo.Public;
using Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec;
namespace Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec
{
    public class WoodenoldtableWrapper : Wrapper
    {
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec.Woodenoldtable Woodenoldtable_0;
        public WoodenoldtableWrapper(GameObject gameObject) : 
                base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The search includes inactive children, and the cast throws InvalidCastException if
            // the first VarwinObject found is not a Woodenoldtable.
            Woodenoldtable_0 = (Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec.Woodenoldtable)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
