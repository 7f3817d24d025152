/*
 * Exercises the bot's look, hand and network components in a simulated world, with each test
 * inheriting the recorded Log and Errors from World. Tests build bots from prefab helpers, drive
 * their components directly, then check component state and the log. The network tests spawn a
 * server copy and a client copy of the same prefab and move network variable values between them
 * with the reflective Arrive helper. A server change therefore reaches the client only after
 * Simulation.Frame has let the server publish it and Arrive has copied it. A late join is modelled
 * by copying the values before Spawn.
 */
using System.Linq;
using System.Reflection;
using Evvavo;
using Evvavo.Public;
using Evvavo.Types.EduBot;
using SharedSources.SharedLibs.CustomArraySerializer;
using Unity.Netcode;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EduBotTests : World
    {
        /// <summary>
        /// Reports which variants are active, in array order, so one expected bool array pins down
        /// which single variant is shown; for example { false, true, false } means only the second
        /// is.
        /// </summary>
        private static bool[] Shown(GameObject[] variants) => variants.Select(x => x.activeSelf).ToArray();

        [Fact]
        public void TheManBotAppliesItsDefaultLookOnceWhenEnabledAndNotWithoutALook()
        {
            // The assertions that follow expect the default look to be applied as soon as the
            // prefab is built, without any explicit enable.
            var bot = EduBotPrefab.CreateMan();
            var man = bot.GetComponent<EduBotManBase>();
            var look = man.DefaultManLook;
            var body = bot.GetComponent<EduBotManBodyEditor>();
            // Right after creation the flag is set, skin and top colors match the look, head wear
            // is on and only the second hair variant shows.
            Assert.True(man.DefaultLookApplied);
            Assert.Equal(man.DefaultManLook.SkinColor, body.SkinColor);
            Assert.Equal(man.DefaultManLook.TopColor, bot.GetComponent<EduBotCloth>().TopElementColor);
            Assert.True(bot.GetComponent<EduBotHeadWear>().HeadWearIsActive);
            Assert.Equal(new[] { false, true, false }, Shown(bot.GetComponent<ManHairStorage>().HairObject));

            // Toggling the bot after the look is applied must not apply it again, and clearing
            // both the flag and the look must not apply anything either, so the black skin
            // survives both toggles and no error is logged.
            body.SkinColor = Color.black;
            bot.SetActive(false);
            bot.SetActive(true);
            man.DefaultLookApplied = false;
            man.DefaultManLook = null;
            bot.SetActive(false);
            bot.SetActive(true);
            Assert.Equal(Color.black, body.SkinColor);
            Assert.Empty(Errors);

            // With a fresh body editor and the flag still false, setting the look again shows it
            // is applied to whichever body editor is present at the next enable.
            Object.DestroyImmediate(body);
            var newBody = bot.AddComponent<EduBotManBodyEditor>();
            man.DefaultManLook = look;
            bot.SetActive(false);
            bot.SetActive(true);
            Assert.Equal(look.SkinColor, newBody.SkinColor);
        }

        [Fact]
        public void BotHelperDressesManAndWomanAndRefreshesTheInspectorOnlyInTheDesktopEditor()
        {
            // The look is taken from a separate bot and given the Long beard and Long women hair,
            // so both the man and the woman are dressed from the same look object.
            var look = EduBotPrefab.CreateMan().GetComponent<EduBotManBase>().DefaultManLook;
            look.Beard = EduBotManBodyEditor.BeardVariants.Long;
            look.WomenHairVariant = EduBotWomenBodyEditor.HairVariants.Long;
            var man = EduBotPrefab.CreateMan();
            var woman = EduBotPrefab.CreateWoman();

            // With the desktop-editor flag on, dressing the woman shows only the third hair
            // variant, resets every body part index to -1 and logs exactly one message ending in
            // inspector refreshed.
            ProjectData.IsDesktopEditor = true;
            BotHelper.ApplyDefaultLook(look, woman.GetComponent<EduBotCloth>(), woman.GetComponent<EduBotWomenBodyEditor>(), woman.GetComponent<EduBotHeadWear>(), true);
            Assert.Equal(new[] { false, false, true }, Shown(woman.GetComponent<WomenHairStorage>().HairObject));
            Assert.Equal(look.SkinColor, woman.GetComponent<EduBotWomenBodyEditor>().SkinColor);
            Assert.All(woman.GetComponent<BodyPartIndexesStorage>().Index, x => Assert.Equal(-1, x));
            Assert.Single(Log, x => x.EndsWith("inspector refreshed"));

            // With the flag off, dressing the man logs no second refresh message, so the earlier
            // single entry still stands; only the third beard variant shows.
            ProjectData.IsDesktopEditor = false;
            BotHelper.ApplyDefaultLook(look, man.GetComponent<EduBotCloth>(), man.GetComponent<EduBotManBodyEditor>(), man.GetComponent<EduBotHeadWear>(), true);
            Assert.Equal(new[] { false, false, true }, Shown(man.GetComponent<ManBreadStorage>().BreadObject));
            Assert.Single(Log, x => x.EndsWith("inspector refreshed"));
        }

        [Fact]
        public void RemoveChildObjectIdKeepsOnlyTheRootsId()
        {
            // The root, its first child and the left hand each get an ObjectId; afterwards only
            // the root's remains, and passing true also counts inactive children.
            var bot = EduBotPrefab.CreateMan();
            var root = bot.AddComponent<ObjectId>();
            bot.transform.GetChild(0).gameObject.AddComponent<ObjectId>();
            bot.GetComponent<EduBotInteraction>().LeftHand.gameObject.AddComponent<ObjectId>();

            BotHelper.RemoveChildObjectId(bot);
            Assert.Equal(new[] { root }, bot.GetComponentsInChildren<ObjectId>(true));
        }

        [Fact]
        public void TheServerPublishesEachComponentAndAClientAppliesWhatArrives()
        {
            // Spawn(true) makes the first bot the server, and the initial Arrive syncs both copies
            // before anything changes.
            var server = EduBotPrefab.CreateMan();
            var client = EduBotPrefab.CreateMan();
            server.GetComponent<NetworkObject>().Spawn(true);
            client.GetComponent<NetworkObject>().Spawn(false);
            Arrive(server, client);
            // The ball needs a Rigidbody for the hand to hold it and an ObjectId with a known id;
            // the later Assert.Same checks expect the client's hand to hold this same ball.
            var ball = new GameObject("Ball", typeof(Rigidbody), typeof(ObjectId));
            ball.GetComponent<ObjectId>().Id = 7;

            server.GetComponent<EduBotCloth>().ShoesColor = Color.red;
            server.GetComponent<EduBotManBodyEditor>().EyesColor = Color.blue;
            server.GetComponent<EduBotHeadWear>().HeadWearIsActive = false;
            server.GetComponent<EduBotAnimationController>().SetMoveParams(1f, 0.5f);
            server.GetComponent<EduBotAnimationController>().SetLyingState(true);
            server.GetComponent<EduBotMover>().CurrentForwardSpeed = 2f;
            // A fall time of 0.005 is not published: the client still reads 0 after the frame,
            // while 0.02 later does arrive.
            server.GetComponent<EduBotMover>().FallTime = 0.005f;
            server.GetComponent<EduBotEmotions>().SetEmotionAction(EduBotEmotions.Emotion.Sad);
            var hand = server.GetComponent<EduBotInteraction>().RightHand;
            hand.Attach(ball, ball.GetComponent<Rigidbody>(), hand.transform);
            // The frame lets each network component write its local values into its network
            // variables, and Arrive then copies them to the client.
            Simulation.Frame();
            Arrive(server, client);

            Assert.Equal(Color.red, client.GetComponent<EduBotCloth>().ShoesColor);
            Assert.Equal(Color.blue, client.GetComponent<EduBotManBodyEditor>().EyesColor);
            Assert.False(client.GetComponent<EduBotHeadWear>().HeadWearIsActive);
            var animation = client.GetComponent<EduBotAnimationController>();
            Assert.Equal((1f, 0.5f, true), (animation.VerticalSpeed, animation.HorizontalSpeed, animation.IsLying));
            Assert.Equal((2f, 0f), (client.GetComponent<EduBotMover>().CurrentForwardSpeed, client.GetComponent<EduBotMover>().FallTime));
            Assert.Equal(1f, client.GetComponent<EduBotEmotions>().GetEmotionValue(EduBotEmotions.Emotion.Sad));
            Assert.Same(ball, client.GetComponent<EduBotInteraction>().RightHand.GrabbedObject);

            // Moving the ball from the right hand to the left and switching to Angry checks that
            // both changes arrive: the client's right hand ends up empty, Angry reads 1 and Sad
            // drops back to 0.
            hand.Detach();
            server.GetComponent<EduBotInteraction>().LeftHand.Attach(ball, ball.GetComponent<Rigidbody>(), null);
            server.GetComponent<EduBotMover>().FallTime = 0.02f;
            server.GetComponent<EduBotEmotions>().SetEmotionAction(EduBotEmotions.Emotion.Angry);
            Simulation.Frame();
            Arrive(server, client);
            Assert.Equal((1f, 0f), (client.GetComponent<EduBotEmotions>().GetEmotionValue(EduBotEmotions.Emotion.Angry), client.GetComponent<EduBotEmotions>().GetEmotionValue(EduBotEmotions.Emotion.Sad)));
            Assert.Null(client.GetComponent<EduBotInteraction>().RightHand.GrabbedObject);
            Assert.Equal(0.02f, client.GetComponent<EduBotMover>().FallTime);

            // A client that joins late takes what the server holds, and writes none of it back.
            var late = EduBotPrefab.CreateMan();
            // Values are copied before Spawn, so the spawn itself has to apply them.
            Arrive(server, late);
            late.GetComponent<NetworkObject>().Spawn(false);
            Assert.Equal((Color.red, Color.blue, false), (late.GetComponent<EduBotCloth>().ShoesColor, late.GetComponent<EduBotManBodyEditor>().EyesColor, late.GetComponent<EduBotHeadWear>().HeadWearIsActive));
            Assert.Equal((true, 2f, 0.02f), (late.GetComponent<EduBotAnimationController>().IsLying, late.GetComponent<EduBotMover>().CurrentForwardSpeed, late.GetComponent<EduBotMover>().FallTime));
            Assert.Equal(1f, late.GetComponent<EduBotEmotions>().GetEmotionValue(EduBotEmotions.Emotion.Angry));
            Assert.Same(ball, late.GetComponent<EduBotInteraction>().LeftHand.GrabbedObject);
            // A local change on a non-server copy is not written back: after a frame its network
            // cloth variable still holds the server's red.
            late.GetComponent<EduBotCloth>().ShoesColor = Color.white;
            Simulation.Frame();
            Assert.Equal(Color.red, late.GetComponent<EduBotNetworkCloth>().ShoesColor.Value);
        }

        [Fact]
        public void AHandKeepsItsObjectAtItsOffsetAndDetachGivesItBackToPhysics()
        {
            // The hand starts at the origin with no rotation and grabs a ball one unit to the
            // right, so the held offset is (1, 0, 0) in hand space; attaching makes the ball
            // kinematic.
            var hand = new GameObject("Hand").AddComponent<EduBotHand>();
            var ball = new GameObject("Ball").AddComponent<Rigidbody>();
            ball.transform.position = Vector3.right;
            hand.Attach(ball.gameObject, ball, hand.transform);
            Assert.True(ball.isKinematic);

            // Raising the hand by one and turning it 90 degrees about Y maps the local offset (1,
            // 0, 0) to (0, 0, -1), so the ball should sit at (0, 1, -1).
            hand.transform.position = Vector3.up;
            hand.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            Simulation.Frame();
            Assert.True((new Vector3(0f, 1f, -1f) - ball.transform.position).magnitude < 1e-4f);

            // Even with isKinematic cleared by hand, the attached ball still follows the hand down
            // to (0, 0, -1).
            ball.isKinematic = false;
            hand.transform.position = Vector3.zero;
            Simulation.Frame();
            Assert.True((new Vector3(0f, 0f, -1f) - ball.transform.position).magnitude < 1e-4f);

            // After Detach the ball stays at (0, 0, -1) when the hand moves, and it is no longer
            // kinematic.
            hand.Detach();
            hand.transform.position = Vector3.up;
            Simulation.Frame();
            Assert.False(ball.isKinematic);
            Assert.True((new Vector3(0f, 0f, -1f) - ball.transform.position).magnitude < 1e-4f);
        }

        /// <summary>What the server's network variables hold arrives at the client's.</summary>
        private static void Arrive(GameObject server, GameObject client)
        {
            // Components are paired by their position in GetComponents order, so both objects need
            // the same network behaviours in the same order; Zip stops at the shorter list.
            foreach (var (from, to) in server.GetComponents<NetworkBehaviour>().Zip(client.GetComponents<NetworkBehaviour>()))
            {
                // Every instance field whose type name starts with NetworkVariable is copied,
                // private ones too; Value is reached by reflection because the type argument
                // differs from field to field.
                foreach (var field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.FieldType.Name.StartsWith("NetworkVariable")))
                {
                    var value = field.FieldType.GetProperty("Value");
                    // Value is read from the sender's variable and set on the receiver's, so the
                    // client component finds it in its variable as if it had been received.
                    value.SetValue(field.GetValue(to), value.GetValue(field.GetValue(from)));
                }
            }
        }
    }
}
