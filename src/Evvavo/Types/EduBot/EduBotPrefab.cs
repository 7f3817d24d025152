/*
 * Assembles the EduBot objects in code. CreateBot gives both variants a shared base: descriptor,
 * cloth colours, a body-part index table and a hidden head-wear child. CreateMan adds hair and
 * beard storages with one child per entry, hands, movement, emotion and animation parts, their
 * network counterparts and a default look. CreateWoman adds only the body editor and the hair
 * storage.
 */
using System;
using System.Linq;
using Evvavo.Public;
using Evvavo.Types.EduBot.Networking;
using SharedSources.SharedLibs.CustomArraySerializer;
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// The EduBot prefabs: the man bot with its default look, hands and network sync; the woman bot's cloth, body and head wear.
    /// </summary>
    public static class EduBotPrefab
    {
        public static GameObject CreateMan() => Prefab.Build(() =>
        {
            var root = CreateBot("EduBotMan");
            root.AddComponent<EduBotManBodyEditor>();
            var hair = root.AddComponent<ManHairStorage>();
            // Variant holds every HairVariants value in declaration order: None, Short, Long.
            hair.Variant = Enum.GetValues<EduBotManBodyEditor.HairVariants>();
            // Children are created here and kept in HairObject, named Hair0, Hair1 and so on up to
            // Size - 1.
            hair.HairObject = CreateVariants(root, "Hair", hair.Size);
            var beard = root.AddComponent<ManBreadStorage>();
            beard.Variant = Enum.GetValues<EduBotManBodyEditor.BeardVariants>();
            beard.BreadObject = CreateVariants(root, "Beard", beard.Size);

            root.AddComponent<EduBotAnimationController>();
            root.AddComponent<EduBotMover>();
            root.AddComponent<EduBotEmotions>();
            var interaction = root.AddComponent<EduBotInteraction>();
            interaction.LeftHand = Prefab.Child(root, "LeftHand", typeof(EduBotHand)).GetComponent<EduBotHand>();
            interaction.RightHand = Prefab.Child(root, "RightHand", typeof(EduBotHand)).GetComponent<EduBotHand>();

            root.AddComponent<NetworkObject>();
            root.AddComponent<EduBotNetworkCloth>();
            root.AddComponent<EduBotNetworkBody>();
            root.AddComponent<NetworkEduBotHeadWear>();
            root.AddComponent<EduBotNetworkAnimationController>();
            root.AddComponent<EduBotNetworkMover>();
            root.AddComponent<EduBotNetworkEmotions>();
            root.AddComponent<EduBotNetworkInteraction>();

            var look = ScriptableObject.CreateInstance<DefaultLook>();
            look.Beard = EduBotManBodyEditor.BeardVariants.Short;
            // The chained assignment gives hair and beard the same colour.
            look.BeardColor = look.HairColor = new Color(0.3f, 0.2f, 0.1f);
            look.HairVariant = EduBotManBodyEditor.HairVariants.Short;
            look.SkinColor = new Color(0.9f, 0.75f, 0.6f);
            look.TopColor = Color.blue;
            look.Bottom = Color.gray;
            look.Shoes = Color.black;
            look.HeadWearIsActive = true;
            look.HeadWearMainColor = Color.red;
            // The look is a ScriptableObject created at runtime and handed to EduBotManBase.
            root.AddComponent<EduBotManBase>().DefaultManLook = look;
            return root;
        });

        public static GameObject CreateWoman() => Prefab.Build(() =>
        {
            var root = CreateBot("EduBotWoman");
            root.AddComponent<EduBotWomenBodyEditor>();
            var hair = root.AddComponent<WomenHairStorage>();
            hair.Variant = Enum.GetValues<EduBotWomenBodyEditor.HairVariants>();
            hair.HairObject = CreateVariants(root, "Hair", hair.Size);
            return root;
        });

        private static GameObject CreateBot(string name)
        {
            var root = new GameObject(name, typeof(VarwinObjectDescriptor), typeof(EduBotCloth), typeof(BodyPartIndexesStorage));
            var palette = root.GetComponent<BodyPartIndexesStorage>();
            palette.BodyPart = Enum.GetValues<EduBotBodyEditor.BodyPart>();
            // One zeroed index per body part, Size entries long.
            palette.Index = new int[palette.Size];
            var headWear = Prefab.Child(root, "HeadWear");
            Prefab.Set(root.AddComponent<EduBotHeadWear>(), "_headWear", headWear);
            // Starts hidden, so HeadWearIsActive reads false until it is set.
            headWear.SetActive(false);
            return root;
        }

        private static GameObject[] CreateVariants(GameObject root, string name, int count)
        {
            // ToArray creates the children at once; without it, the deferred Select would make new
            // children on each enumeration. For count 3 and name Hair, it creates Hair0, Hair1 and
            // Hair2.
            return Enumerable.Range(0, count).Select(x => Prefab.Child(root, $"{name}{x}")).ToArray();
        }
    }
}
