/*
 * Runs scenes through Program.Main with a scripted argument list and checks the log they leave.
 * The first argument picks the scene, and the rest are steps such as wait, go, use and click with
 * their operands. Run clears the log first, so each call returns only that run's messages, and it
 * fails the test on a nonzero exit code or any logged error.
 */
using System.Linq;
using Evvavo;
using Evvavo.Types.RenvaZa;
using Example;
using Xunit;

namespace Tests
{
    public class SceneTests : World
    {
        private string[] Run(params string[] args)
        {
            Log.Clear();
            Assert.Equal(0, Program.Main(args));
            Assert.Empty(Errors);
            return Log.ToArray();
        }

        [Fact]
        public void Scene24RunsTheProgressBarsInTurnThenEachZoneLoadsItsScene()
        {
            var log = Run("24", "wait", "8", "go", "41");
            // Split(' ', 2)[1] drops each message's first word, so the check ignores the object's
            // name; both progress bars must play and complete in turn before mouse look is
            // allowed.
            Assert.Equal(new[] { "#44: progress bar plays", "#44: progress bar complete", "#45: progress bar plays", "#45: progress bar complete", "#2: mouse look Allowed" },
                log.Where(x => x.Contains("progress") || x.Contains("mouse")).Select(x => x.Split(' ', 2)[1]));
            Assert.Equal("Scene.Load cc1eb061-f0bf-4417-b1d0-5048119dd359", log.Last());
            // Going to 43 instead of 41 loads a different scene, so each zone has its own target.
            Assert.Equal("Scene.Load d94bba38-e962-4df6-a17f-13cc20200531", Run("24", "wait", "8", "go", "43").Last());
        }

        [Fact]
        public void Scene91AllowsThePlayerToMoveAndEachZoneLoadsItsScene()
        {
            var log = Run("91", "wait", "2", "go", "41");
            Assert.Contains("Player #2: teleportation Allowed", log);
            Assert.Equal("Scene.Load cc1eb061-f0bf-4417-b1d0-5048119dd359", log.Last());
            Assert.Equal("Scene.Load d94bba38-e962-4df6-a17f-13cc20200531", Run("91", "wait", "2", "go", "43").Last());
        }

        [Fact]
        public void Scene39FliesTheRocketAlongItsWayPointsOnceTheTabletIsClicked()
        {
            var log = Run("39", "wait", "1", "click", "23", "Начнем полет", "wait", "20");
            var flight = new[]
            {
                "Sound #28: sound plays", "SMVehRocketUSSR02 #3: reached VCylinder #17", "SMVehRocketUSSR02 #3: reached DecorativeWall4NoComputer #19",
                "Zone #21: SMVehRocketUSSR02 #3 entered", "Zone #26: SMVehRocketUSSR02 #3 entered", "AnimatedModel #27: Activate", "Sound #28: sound stopped"
            };
            // Distinct keeps only the first of any repeated message, so the flight steps must
            // first appear in this order; afterwards object 29 holds volume 0.6 and object 3 is
            // inactive.
            Assert.Equal(flight, log.Where(flight.Contains).Distinct());
            Assert.Equal(0.6f, ((VarwinAudioWrapper)Scenes.Find(29).GetWrapper()).Volume);
            Assert.False(Scenes.Find(3).activeSelf);
        }

        [Fact]
        public void Scene32CountsTheItemsInTheBasketThenOpensTheWayOut()
        {
            var log = Run("32", "wait", "3", "use", "3", "use", "10", "use", "17", "wait", "14", "go", "19", "wait", "3");
            // The three messages from zone 13 match the three items used, and only then does zone
            // 19 activate and its scene load.
            Assert.Equal(3, log.Count(x => x.StartsWith("Zone #13:")));
            Assert.Contains("Zone #19: Activate", log);
            Assert.Equal("Scene.Load d13cb77c-2bde-4854-8570-4e05061fba27", log.Last());
        }

        [Fact]
        public void AWrongSceneOrInputEndsWithTheUsage()
        {
            // Exit code 2 covers an unknown scene, an unknown step and a click on a button text
            // that is not there.
            Assert.Equal(2, Program.Main(new[] { "12" }));
            Assert.Equal(2, Program.Main(new[] { "24", "jump", "3" }));
            Assert.Equal(2, Program.Main(new[] { "39", "click", "23", "Nothing" }));
        }
    }
}
