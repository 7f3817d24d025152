/*
 * Holds cloth types and indexes as parallel public arrays, which CustomArraySerializer fills by
 * field name.
 */
using Evvavo.Types.EduBot;
using UnityEngine;

namespace SharedSources.SharedLibs.CustomArraySerializer
{
    public class ClothIndexesStorage : MonoBehaviour
    {
        public EduBotCloth.ClothType[] ClothType;
        public int[] Index;
        
        public int Size => ClothType.Length;
    }
}
