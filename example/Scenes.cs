/*
 * Builds the objects of each supported scene at fixed positions under the numeric ids the scene
 * logics use, and finds them again by id. Objects built from types go through Spawn, which adds a
 * VarwinObjectDescriptor with the wrapper type and then the listed components. Spawn hands off to
 * Place, which adds the ObjectId and sets the position. Prefabs go through Place alone. Once every
 * object exists, Build calls GetWrapper on each one, and Program calls Build once before it adds
 * the logic and uses Find for each input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo;
using Evvavo.Core.Behaviours.ConstructorLib;
using Evvavo.Library;
using Evvavo.Public;
using Evvavo.Types.DecorativeWall4NoComputer_a669696a433d470d9513a5ab7ba440f8;
using Evvavo.Types.RenvaZa;
using Evvavo.Types.SMVehRocketUSSR02_3c4a3e86bd05429a9b2d4c770644ec23;
using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf;
using Evvavo.Types.VCylinder_d2e53f5ae031434bbbdc4a49aa80388b;
using Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec;
using Unity.Netcode;
using UnityEngine;
using ZoneBehaviour.v1;

namespace Example
{
    /// <summary>
    /// The scenes' objects under the ids their logics use, as the platform spawns them.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The keys match the scene cases in Build, and Program accepts only these keys as scene
        /// ids.
        /// </summary>
        public static readonly Dictionary<string, Type> Logics = new Dictionary<string, Type>
        {
            ["24"] = typeof(LogicOfScene24),
            ["91"] = typeof(LogicOfScene91),
            ["39"] = typeof(LogicOfScene39),
            ["32"] = typeof(LogicOfScene32)
        };

        public static void Build(string scene)
        {
            // The player is spawned first in every scene, with id 2 at the origin. Its collider is
            // 0.5 by 1.8 by 0.5, so at unit scale it spans y from -0.9 to 0.9.
            Spawn(2, "Player", typeof(PlayerWrapper), Vector3.zero, typeof(Player), typeof(MotionBehaviour), typeof(BoxCollider))
                .GetComponent<BoxCollider>().size = new Vector3(0.5f, 1.8f, 0.5f);
            switch (scene)
            {
                // Scenes 24 and 91 share one layout, and only 24 adds the two progress bars.
                case "24":
                case "91":
                    Animated(38, new Vector3(0f, 0f, 5f));
                    Zone(41, new Vector3(6f, 0f, 0f));
                    Zone(43, new Vector3(-6f, 0f, 0f));
                    if (scene == "24")
                    {
                        Spawn(44, "ProgressBar", typeof(ProgressBarWrapper), new Vector3(2f, 0f, 5f), typeof(ProgressBar));
                        Spawn(45, "ProgressBar", typeof(ProgressBarWrapper), new Vector3(4f, 0f, 5f), typeof(ProgressBar));
                    }

                    break;
                case "39":
                    Rocket(3, new Vector3(0f, 0f, 10f));
                    Table(1, new Vector3(0f, 0f, -3f));
                    Cylinder(17, new Vector3(0f, 10f, 10f));
                    Wall(19, new Vector3(10f, 10f, 10f));
                    Table(36, new Vector3(-5f, 0f, 0f));
                    Cylinder(6, new Vector3(5f, 0f, 0f));
                    Wall(30, new Vector3(-5f, 0f, 5f));
                    Zone(21, new Vector3(10f, 20f, 10f));
                    Zone(26, new Vector3(10f, 40f, 10f));
                    // Prefabs skip Spawn: they get an id and a position here but no descriptor or
                    // wrapper type from this class.
                    Place(TabletPrefab.Create(), 23, new Vector3(0f, 1f, -2f));
                    // Object 27 starts inactive. Find and the GetWrapper loop still reach it
                    // because both search inactive objects too.
                    Animated(27, new Vector3(20f, 0f, 0f)).SetActive(false);
                    Animated(50, new Vector3(22f, 0f, 0f));
                    Animated(51, new Vector3(24f, 0f, 0f));
                    // A silent 30-second clip, built by Sound below.
                    Sound(28, 30f);
                    Place(RenvaZaPrefab.Create(), 29, Vector3.zero);
                    break;
                case "32":
                    // Three animated models at x -2, 0 and 2 that also take InteractionBehaviour,
                    // MotionBehaviour and a 0.5-unit box collider, so Program's use and go inputs
                    // can act on them.
                    foreach (var (id, x) in new[] { (3, -2f), (10, 0f), (17, 2f) })
                    {
                        Animated(id, new Vector3(x, 0f, 3f), typeof(InteractionBehaviour), typeof(MotionBehaviour), typeof(BoxCollider))
                            .GetComponent<BoxCollider>().size = Vector3.one * 0.5f;
                    }

                    Zone(13, new Vector3(0f, 0f, 8f));
                    // Zone 19 starts inactive but can still be found by id.
                    Zone(19, new Vector3(0f, 0f, -8f)).SetActive(false);
                    Animated(6, new Vector3(5f, 0f, 0f));
                    Sound(15, 2f);
                    Sound(18, 2f);
                    break;
            }

            // GetWrapper is called on every object, inactive ones included, and only after all
            // objects exist. Its result is discarded.
            foreach (var objectId in UnityEngine.Object.FindObjectsOfType<ObjectId>(true))
            {
                objectId.gameObject.GetWrapper();
            }
        }

        /// <summary>
        /// Inactive objects are searched too, and a missing id gives null, which callers handle
        /// with ?.
        /// </summary>
        public static GameObject Find(int id) => UnityEngine.Object.FindObjectsOfType<ObjectId>(true).FirstOrDefault(x => x.Id == id)?.gameObject;

        public static GameObject Table(int id, Vector3 position) =>
            Spawn(id, "Woodenoldtable", typeof(WoodenoldtableWrapper), position, typeof(Woodenoldtable));

        public static GameObject Wall(int id, Vector3 position) =>
            Spawn(id, "DecorativeWall4NoComputer", typeof(DecorativeWall4NoComputerWrapper), position, typeof(DecorativeWall4NoComputer));

        public static GameObject Cylinder(int id, Vector3 position)
        {
            var cylinder = Spawn(id, "VCylinder", typeof(VCylinderWrapper), position, typeof(VarwinObject), typeof(NetworkObject));
            // Spawn adds the NetworkObject but does not list it in the descriptor, so it is
            // registered here under the name NetworkObject_0.
            cylinder.GetComponent<VarwinObjectDescriptor>().Components.Add(new ComponentReference("NetworkObject_0", cylinder.GetComponent<NetworkObject>()));
            return cylinder;
        }

        public static GameObject Rocket(int id, Vector3 position)
        {
            var rocket = Spawn(id, "SMVehRocketUSSR02", typeof(SMVehRocketUSSR02Wrapper), position,
                typeof(VarwinObject), typeof(MotionBehaviour), typeof(RotateBehaviour), typeof(BoxCollider));
            // At unit scale the rocket's box spans 1 by 3 by 1 around its position.
            rocket.GetComponent<BoxCollider>().size = new Vector3(1f, 3f, 1f);
            return rocket;
        }

        /// <summary>
        /// Each zone is a 2-unit trigger box centred on its position. At unit scale, a zone at (6,
        /// 0, 0) covers x from 5 to 7 and y and z from -1 to 1.
        /// </summary>
        private static GameObject Zone(int id, Vector3 position)
        {
            var zone = Spawn(id, "Zone", typeof(TriggerZoneWrapper), position, typeof(BoxCollider), typeof(CollisionBehaviour));
            var collider = zone.GetComponent<BoxCollider>();
            collider.isTrigger = true;
            collider.size = Vector3.one * 2f;
            return zone;
        }

        private static GameObject Animated(int id, Vector3 position, params Type[] components) =>
            Spawn(id, "AnimatedModel", typeof(AnimatedModelWrapper), position, components.Prepend(typeof(AnimatedModel)).ToArray());

        private static void Sound(int id, float length) =>
            Spawn(id, "Sound", typeof(SoundWrapper), Vector3.zero, typeof(Sound)).GetComponent<AudioSource>().clip = AudioClip.Create("Silence", (int)(length * 44100), 1, 44100, false);

        /// <summary>
        /// The descriptor exists and has its wrapper type before any listed component is added, and
        /// components are added in list order.
        /// </summary>
        private static GameObject Spawn(int id, string name, Type wrapperType, Vector3 position, params Type[] components)
        {
            var gameObject = Place(new GameObject(name, typeof(VarwinObjectDescriptor)), id, position);
            gameObject.GetComponent<VarwinObjectDescriptor>().WrapperType = wrapperType;
            foreach (var component in components)
            {
                gameObject.AddComponent(component);
            }

            return gameObject;
        }

        private static GameObject Place(GameObject gameObject, int id, Vector3 position)
        {
            // Each call adds a new ObjectId, so placing the same object twice gives it two ids.
            gameObject.AddComponent<ObjectId>().Id = id;
            gameObject.transform.position = position;
            return gameObject;
        }
    }
}
