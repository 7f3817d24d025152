/*
 * Holds body parts and indexes as parallel public arrays, which CustomArraySerializer fills by
 * field name.
 */
using Evvavo.Types.EduBot;
using UnityEngine;

namespace SharedSources.SharedLibs.CustomArraySerializer
{
    public class BodyPartIndexesStorage : MonoBehaviour
    {
        public EduBotBodyEditor.BodyPart[] BodyPart;
        public int[] Index;
        
        public int Size => BodyPart.Length;
    }
}
