/*
 * Wraps a game object by reading its VarwinObjectDescriptor and the first VarwinObject beneath it,
 * cast to DecorativeWall4NoComputer, once at construction.
 */
using UnityEngine;
using Evvavo.Public;
using Evvavo.Types.DecorativeWall4NoComputer_a669696a433d470d9513a5ab7ba440f8;


namespace Evvavo.Types.DecorativeWall4NoComputer_a669696a433d470d9513a5ab7ba440f8
{
    /// <summary>
    /// Объект-обертка для DecorativeWall4NoComputer
    /// </summary>
    public class DecorativeWall4NoComputerWrapper : Wrapper
    {
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly DecorativeWall4NoComputer DecorativeWall4NoComputer_0;

        public DecorativeWall4NoComputerWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true makes the search include inactive children; the cast throws if the
            // first VarwinObject found is of another type.
            DecorativeWall4NoComputer_0 = (DecorativeWall4NoComputer)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        
    }
}
