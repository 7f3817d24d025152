/*
 * Serializable pair linking a cloth type to an integer index.
 */
using System;

namespace Evvavo.Types.EduBot
{
    [Serializable]
    public class ClothIndexContainer
    {
        public EduBotCloth.ClothType ClothType;
        public int Index;
    }
}
