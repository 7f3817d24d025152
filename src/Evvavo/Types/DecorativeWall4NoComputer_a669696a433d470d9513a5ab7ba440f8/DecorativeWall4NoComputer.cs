/*
 * Defines a VarwinObject subclass whose Unity Start and Update callbacks are both empty, adding no
 * behaviour of its own.
 */
using Evvavo.Public;

namespace Evvavo.Types.DecorativeWall4NoComputer_a669696a433d470d9513a5ab7ba440f8
{
    
    public class DecorativeWall4NoComputer : VarwinObject
    {
        #region MonoBehaviour Functions
        private void Start()
        {
            
        }
            
        private void Update()
        {
            
        }
        #endregion
    }
}
