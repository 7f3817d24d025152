/*
 * Scene logic that starts two setup coroutines, registers zone-entry handlers on two scene
 * objects, and loads a different scene when either zone is entered. Setup gives the object fetched
 * with index 2 teleport and WASD movement permissions and starts an animation on the object with
 * index 38. Each method wraps its work in a logger scope opened on entry and closed before it
 * returns.
 */
using Evvavo;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Evvavo.Public;
using Object = UnityEngine.Object;
namespace Evvavo
{
    public class LogicOfScene91 : SceneLogic
    {
        /// <summary>
        /// Runs when the zone on object 41 reports an entry, and loads the scene with the first
        /// identifier.
        /// </summary>
        private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("VvYYXJ4hSB}Q|CONLB?O");
            logger.Log("_3nBNDT=44NLe#tfTUZV");
            Scene.Load("cc1eb061-f0bf-4417-b1d0-5048119dd359");
            BlocklyLogger.ExitScope(logger);
            // Ends the coroutine without waiting a frame, so all of its work happens on the first
            // step.
            yield break;
        }
        /// <summary>
        /// Runs when the zone on object 43 reports an entry, and loads the scene with the second
        /// identifier.
        /// </summary>
        private IEnumerator Zone_0_ObjectEnteredHandler2(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("DQ8JJ4(0{++hqD46$^AI");
            logger.Log("TCoQSkN-g#fUE:XIomeK");
            Scene.Load("d94bba38-e962-4df6-a17f-13cc20200531");
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
        protected override IEnumerator PrepareScene()
        {
            int runningCoroutinesCounter = 0;
            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }
            yield return true;
        }
        protected override void OnPlatformModeChangedToVr()
        {
        }
        protected override void OnPlatformModeChangedToDesktop()
        {
        }
        protected override void Setup()
        {
            // Both coroutines start right away and run side by side. Setup_1 does not wait for the
            // one-second delay in Setup_0.
            StartCoroutine(Setup_0());
            StartCoroutine(Setup_1());
        }
        protected override void Events()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("T5c2y0xWA/WY1pJ`]}G9");
            logger.Log("*,TG8SNW[{GhoFF15e77");
            // The handler is passed by name as a string, so it must match the private coroutine's
            // name exactly.
            LogicUtils.AddEventHandler(this, Collection.Get(41), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");
            logger.Log("wPS/2;:A/%:()TcT_PzN");
            LogicUtils.AddEventHandler(this, Collection.Get(43), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");
            BlocklyLogger.ExitScope(logger);
        }
        internal static IEnumerator Setup_0()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("z1TI5N,-[{DK:V/Yx@LB");
            logger.Log("mLHGClIMwT~GpSPdE/vb");
            // Real-time wait, so the delay is one second even if Time.timeScale changes.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        IEnumerator Setup_1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("qg|B^/G)Q7_TtQi,XJs)");
            logger.Log("F1]-!D_B(tmK)m`w-QSJ");
            logger.Log("~Nj:miAFNlp8C;8e$)Wr");
            // Both movement flags are given the same looked-up "Allowed" value.
            Collection.Get(2).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
            logger.Log("!x%-E,/3++7$w1_2OwfB");
            Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
            logger.Log("[_`Mb~o8hQ+;aH#?LV2!");
            Collection.Get(38).SetAnimationByIndex(0);
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
