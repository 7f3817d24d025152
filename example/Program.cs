/*
 * Main checks the scene id against Scenes.Logics and turns the remaining arguments into a list of
 * step closures before anything runs. It then builds the scene, adds the logic component and runs
 * the steps one by one. Log lines go through Print, and load requests go through OnLoadRequested
 * into _loadedScene. Both subscriptions are on static events and are removed in finally.
 * _loadedScene is the one shared flag: the step loop, Wait and Go all stop once the logic has
 * asked for another scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Evvavo;
using Evvavo.Core.Behaviours.ConstructorLib;
using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The host's part: builds a scene's objects, starts its logic, runs frames on the simulated clock and applies the
    /// user's inputs in order, printing the log with the simulated time. It ends after the last input or when the logic
    /// loads another scene.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed for any rejected command line and for any step whose object or button cannot be
        /// found, and in both cases Main then returns exit code 2.
        /// </summary>
        private const string Usage = "usage: dotnet run --project example -- SCENE [INPUT ...]\n" +
                                     "  SCENE  24, 91, 39 or 32\n" +
                                     "  INPUT  wait SECONDS   run the scene that long\n" +
                                     "         use ID         the user uses object ID\n" +
                                     "         go ID          the player walks to object ID\n" +
                                     "         click ID TEXT  the user clicks the button block TEXT of tablet ID";

        /// <summary>
        /// Null until Scene.LoadRequested fires, and then it holds the requested scene id for the
        /// rest of the run.
        /// </summary>
        private static string _loadedScene;

        public static int Main(string[] args)
        {
            // Everything after the scene id is input. A queue lets Parse take two tokens for most
            // commands and a third for click.
            var inputs = new Queue<string>(args.Skip(1));
            // An unknown scene or any malformed input is rejected before Build, so nothing runs
            // for a partly valid command line.
            if (args.Length == 0 || !Scenes.Logics.TryGetValue(args[0], out var logic) || !Parse(inputs, out var steps))
            {
                Console.WriteLine(Usage);
                return 2;
            }

            // The simulation and _loadedScene are static, so both are cleared at the start of
            // every run.
            Simulation.Reset();
            _loadedScene = null;
            // The subscriptions come before Build and before the logic is added, so log lines and
            // load requests raised while the scene starts are already caught.
            Application.logMessageReceived += Print;
            Scene.LoadRequested += OnLoadRequested;
            try
            {
                Scenes.Build(args[0]);
                Simulation.Frame();
                new GameObject("SceneLogic").AddComponent(logic);
                // TakeWhile checks _loadedScene before each step is taken. Steps after a scene
                // load are skipped silently and Main still returns 0.
                foreach (var step in steps.TakeWhile(_ => _loadedScene == null))
                {
                    // A failing step stops the run with exit code 2, but the effects of earlier
                    // steps stay in place.
                    if (!step())
                    {
                        Console.WriteLine(Usage);
                        return 2;
                    }
                }

                return 0;
            }
            finally
            {
                // The handlers are removed in finally so that an exception thrown by a step also
                // leaves the static events clean.
                Application.logMessageReceived -= Print;
                Scene.LoadRequested -= OnLoadRequested;
            }
        }

        /// <summary>
        /// Tokens are read as a command followed by its argument, and click also takes a third
        /// token. For example, "wait 1.5 click 23 Start" gives two steps, while "use", "go 4x" or
        /// "jump 3" return false. Each closure captures its own iteration's seconds, id or text,
        /// because these variables are declared inside the loop body.
        /// </summary>
        private static bool Parse(Queue<string> inputs, out List<Func<bool>> steps)
        {
            steps = new List<Func<bool>>();
            while (inputs.TryDequeue(out var input))
            {
                if (!inputs.TryDequeue(out var argument))
                {
                    return false;
                }

                // Invariant culture means "1.5" parses the same on every machine. An argument that
                // is not a float falls through to the id check and fails there.
                if (input == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                {
                    steps.Add(() => Wait(seconds));
                }
                else if (!int.TryParse(argument, out var id))
                {
                    return false;
                }
                else if (input == "use")
                {
                    steps.Add(() => Use(id));
                }
                else if (input == "go")
                {
                    steps.Add(() => Go(id));
                }
                else if (input == "click" && inputs.TryDequeue(out var text))
                {
                    steps.Add(() => Click(id, text));
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        private static bool Wait(float seconds)
        {
            // Subtracting 1e-4 absorbs float rounding in the clock. For example, from 1.0 with
            // seconds 0.5 the end is 1.4999, so a clock that reaches 1.4999999 instead of 1.5 does
            // not run one extra frame.
            var end = Time.time + seconds - 1e-4f;
            while (_loadedScene == null && Time.time < end)
            {
                Simulation.Frame();
            }

            return true;
        }

        private static bool Use(int id)
        {
            var interaction = Scenes.Find(id)?.GetComponent<InteractionBehaviour>();
            // The right hand is always used, and a missing object or component makes the step fail
            // instead of throwing.
            interaction?.Use(InteractionBehaviour.Hand.Right);
            return interaction;
        }

        private static bool Go(int id)
        {
            // The player is the object Scenes.Build spawns with id 2 in every scene.
            var player = Scenes.Find(2);
            var target = Scenes.Find(id);
            if (!target)
            {
                return false;
            }

            var motion = player.GetComponent<MotionBehaviour>();
            motion.StartCoroutine(motion.MoveToObjectAtSpeed(target.GetWrapper(), 2f));
            // Vector3 != is approximate, so the loop ends once the player is within about 1e-5 of
            // the target, or when a scene load is requested.
            while (_loadedScene == null && player.transform.position != target.transform.position)
            {
                Simulation.Frame();
            }

            return true;
        }

        private static bool Click(int id, string text)
        {
            // The label must match exactly, and the first matching block among the object's
            // children wins.
            var block = Scenes.Find(id)?.GetComponentsInChildren<ButtonBlock>().FirstOrDefault(x => x.Text.text == text);
            // The click invokes the button's onClick directly.
            block?.Button.onClick.Invoke();
            return block;
        }

        /// <summary>
        /// Recording any id ends the run, because every loop here checks _loadedScene.
        /// </summary>
        private static void OnLoadRequested(string sceneId) => _loadedScene = sceneId;

        private static void Print(string message, string stackTrace, LogType type)
        {
            // For example, a warning "late" at time 3.5 prints "[  3.50] warning: late". The time
            // is padded to six characters, and plain log lines carry no kind prefix.
            var kind = type == LogType.Log ? string.Empty : $"{type.ToString().ToLowerInvariant()}: ";
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,6:0.00}] {1}{2}", Time.time, kind, message));
        }
    }
}
