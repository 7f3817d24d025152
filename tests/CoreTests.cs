/*
 * Tests the plain model wrappers, ObservableList's change counting, CustomArraySerializer's round
 * trip and its logged failures, and CollisionBehaviour's tracking of wrappers in a trigger zone.
 * Zone builds a trigger box at the origin and records its enter, stay and exit events into lists.
 * The physics tests then move objects and advance Simulation so the fixed steps report contacts.
 */
using System.Collections.Generic;
using System.Linq;
using Evvavo;
using Evvavo.Public;
using Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0;
using Evvavo.Types.DecorativeWall4NoComputer_a669696a433d470d9513a5ab7ba440f8;
using Evvavo.Types.EduBot;
using Evvavo.Types.SMVehRocketUSSR02_3c4a3e86bd05429a9b2d4c770644ec23;
using Evvavo.Types.VCylinder_d2e53f5ae031434bbbdc4a49aa80388b;
using Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec;
using Example;
using SerializableCustomArrayLibrary;
using SharedSources.SharedLibs.CustomArraySerializer;
using UnityEngine;
using Xunit;
using ZoneBehaviour.v1;

namespace Tests
{
    public class CoreTests : World
    {
        [Fact]
        public void PlainModelsSpawnWithWrappersThatFindThemAndActOnThem()
        {
            var table = (WoodenoldtableWrapper)Scenes.Table(1, Vector3.zero).GetWrapper();
            var wall = (DecorativeWall4NoComputerWrapper)Scenes.Wall(2, Vector3.zero).GetWrapper();
            var cylinder = (VCylinderWrapper)Scenes.Cylinder(3, Vector3.zero).GetWrapper();
            var rocket = (SMVehRocketUSSR02Wrapper)Scenes.Rocket(4, Vector3.zero).GetWrapper();

            // Each wrapper's component fields are the same instances found on its descriptor's
            // object.
            Assert.Same(table.VarwinObjectDescriptor.GetComponent<Woodenoldtable>(), table.Woodenoldtable_0);
            Assert.Same(wall.VarwinObjectDescriptor.GetComponent<DecorativeWall4NoComputer>(), wall.DecorativeWall4NoComputer_0);
            Assert.NotNull(cylinder.VarwinObject_0);
            Assert.Same(cylinder.VarwinObjectDescriptor.GetComponent<Unity.Netcode.NetworkObject>(), cylinder.NetworkObject_0);
            Assert.Same(rocket.VarwinObjectDescriptor.GetComponent<VarwinObject>(), rocket.VarwinObject_0);

            // Disable and Enable only change the state the wrapper reports. Deactivate and
            // Activate switch the game object's active flag.
            rocket.Disable();
            Assert.True(rocket.IsDisabled());
            rocket.Enable();
            Assert.True(rocket.IsEnabled());
            rocket.Deactivate();
            Assert.False(rocket.VarwinObject_0.gameObject.activeSelf);
            rocket.Activate();
            Assert.True(rocket.VarwinObject_0.gameObject.activeSelf);
        }

        [Fact]
        public void ObservableListChangesOnlyWhenTheContentsDifferAndNullClears()
        {
            var list = new ObservableList<string>();
            var changes = 0;
            list.Changed += () => changes++;

            var steps = new[] { new List<string> { "a", "b" }, new List<string> { "a", "b" }, new List<string> { "a", "c" }, new List<string> { "a" }, null, null, new List<string>() };
            // Trace of the steps: [a,b] is a change (1); the same contents again are not (1);
            // [a,c] (2); [a] (3); null clears a non-empty list (4); null again finds it already
            // empty (4); an empty list equals the cleared one (4).
            var expected = new[] { 1, 1, 2, 3, 4, 4, 4 };
            for (var i = 0; i < steps.Length; i++)
            {
                list.Update(steps[i]);
                Assert.Equal(expected[i], changes);
            }
        }

        [Fact]
        public void CustomArraySerializerTurnsModelsIntoTheStorageArraysAndBack()
        {
            var storage = new GameObject("Storage").AddComponent<ClothIndexesStorage>();
            var serializer = new CustomArraySerializer<ClothIndexContainer, ClothIndexesStorage>(storage);

            // Each model property is written into the storage's array field of the same name, in
            // model order. GetArrayOfModels then rebuilds equal models from those arrays.
            serializer.ReloadModels(new[]
            {
                new ClothIndexContainer { ClothType = EduBotCloth.ClothType.Top, Index = 1 },
                new ClothIndexContainer { ClothType = EduBotCloth.ClothType.Shoes, Index = 3 }
            });

            Assert.Equal(new[] { EduBotCloth.ClothType.Top, EduBotCloth.ClothType.Shoes }, storage.ClothType);
            Assert.Equal(new[] { 1, 3 }, storage.Index);
            var models = serializer.GetArrayOfModels(storage.Size);
            Assert.Equal(new[] { (EduBotCloth.ClothType.Top, 1), (EduBotCloth.ClothType.Shoes, 3) }, models.Select(x => (x.ClothType, x.Index)));
            Assert.Empty(Errors);
        }

        [Fact]
        public void CustomArraySerializerLogsWhatItCannotStore()
        {
            var storage = new GameObject("Storage").AddComponent<BadStorage>();
            var serializer = new CustomArraySerializer<ClothIndexContainer, BadStorage>(storage);

            // An empty model array logs "Array is empty!" twice.
            serializer.ReloadModels(new ClothIndexContainer[0]);
            Assert.Equal(2, Errors.Count(x => x == "Array is empty!"));

            Errors.Clear();
            // Each of BadStorage's three fields yields its own message.
            serializer.ReloadModels(new[] { new ClothIndexContainer() });
            Assert.Contains("Missing type for property ClothType", Errors);
            Assert.Contains("There is no property named Missing", Errors);
            Assert.Contains(Errors, x => x.Contains("Single") && x.Contains("is not an array"));
        }

        public class BadStorage : MonoBehaviour
        {
            public string[] ClothType;
            public int[] Missing;
            public int Single;
        }

        [Fact]
        public void ZoneTracksEachWrapperOnceWhileItsCollidersAreInside()
        {
            var (zone, entered, stayed, exited) = Zone();
            // The table starts at x = 10, outside the unit trigger box at the origin. It carries
            // two colliders, its own and a child Leg. The No wrapper collider sits inside the zone
            // but is never reported.
            var table = Scenes.Table(1, new Vector3(10f, 0f, 0f));
            table.AddComponent<BoxCollider>();
            Prefab.Child(table, "Leg", typeof(BoxCollider));
            new GameObject("No wrapper", typeof(BoxCollider));

            Simulation.Frame();
            Assert.Empty(entered);
            table.transform.position = Vector3.zero;
            Simulation.Run(0.1f);
            // Both of the table's colliders map to one wrapper, so it enters once and Collided
            // holds it once.
            Assert.Equal(new[] { table.GetWrapper() }, entered);
            Assert.Equal(4, stayed.Count); // each fixed step after the one it entered in
            Assert.Equal(new[] { table.GetWrapper() }, zone.Collided);

            table.transform.position = new Vector3(10f, 0f, 0f);
            Simulation.Run(0.04f);
            // Within 0.04 s of moving out, the wrapper exits once and Collided empties.
            Assert.Equal(new[] { table.GetWrapper() }, exited);
            Assert.Empty(zone.Collided);
        }

        [Fact]
        public void ZoneLetsAWrapperGoWhenItsCollidersAreDisabledOrDestroyedAndAllWhenDisabled()
        {
            var (zone, entered, _, exited) = Zone();
            var tables = Enumerable.Range(1, 3).Select(x => Scenes.Table(x, Vector3.zero)).ToArray();
            foreach (var table in tables)
            {
                table.AddComponent<BoxCollider>();
            }

            Simulation.Frame();
            // All three tables start inside, so one frame is enough for three enters.
            Assert.Equal(3, entered.Count);

            tables[0].GetComponent<BoxCollider>().enabled = false;
            Object.Destroy(tables[1]);
            Simulation.Run(0.04f);
            // A disabled collider and a destroyed table both count as leaving, and the disabled
            // one exits first.
            Assert.Equal(new[] { tables[0].GetWrapper() }, exited.Take(1));
            Assert.Equal(2, exited.Count);

            // Disabling the zone exits the remaining wrapper at once, without a frame, and clears
            // Collided.
            zone.enabled = false;
            Assert.Equal(3, exited.Count);
            Assert.Empty(zone.Collided);
        }

        private static (CollisionBehaviour, List<Wrapper>, List<Wrapper>, List<Wrapper>) Zone()
        {
            var zone = new GameObject("Zone", typeof(BoxCollider), typeof(CollisionBehaviour));
            // The zone's box is a trigger, so the tables pass through it.
            zone.GetComponent<BoxCollider>().isTrigger = true;
            var behaviour = zone.GetComponent<CollisionBehaviour>();
            List<Wrapper> entered = new List<Wrapper>(), stayed = new List<Wrapper>(), exited = new List<Wrapper>();
            behaviour.OnCollisionEnter += entered.Add;
            behaviour.OnCollisionStay += stayed.Add;
            behaviour.OnCollisionExit += exited.Add;
            return (behaviour, entered, stayed, exited);
        }
    }
}
