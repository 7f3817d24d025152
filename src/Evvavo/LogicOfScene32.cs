/*
 * Runs a small scoring scene around collection objects 3, 10 and 17. They are animated while
 * enabled, and using one plays its animation and moves it toward object 13 through its motion
 * behaviour. When one of them enters object 13's zone, the matching handler disables it and adds
 * one to Score. A polling coroutine waits for Score to reach 3, then runs a timed sequence that
 * ends by activating object 19, whose zone handler loads another scene once object 2 enters it.
 * Setup subscribes to Score and starts the coroutines, while Events wires the zone and use
 * handlers by method name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Core.Behaviours.ConstructorLib;
using UnityEngine;
using Evvavo;
using Object = System.Object;

namespace Evvavo
{
    public class LogicOfScene32 : SceneLogic
    {
        /// <summary>
        /// Shared counter: To sets it to 0, each of the three scoring zone handlers adds 1, and
        /// TrueOrFalse2 polls it every frame for the value 3.
        /// </summary>
        private LogicVariable Score = new LogicVariable();

        /// <summary>
        /// Subscribed to Score.ValueChanged in Setup; it only yields once, so changes to Score
        /// trigger nothing here.
        /// </summary>
        private IEnumerator OnValueChanged__Score(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// This and the next two handlers are all attached to object 13's Zone_0_ObjectEntered
        /// event, so every entry runs all three, and each one acts only when zoneTarget is its own
        /// object (3, 17 or 10).
        /// </summary>
        private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("m7AT#W:!ke[L)dI=yBcA");
            blocklyLogger.Log("0c(x~SeB`Y=wnX[nwJ,B");
            // Example: object 3 entering raises Score from 0 to 1; once 3, 17 and 10 have each
            // entered, Score is 3, the value TrueOrFalse2 waits for.
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(3))))
            {
                blocklyLogger.Log("dcaI=%|6N?iU0rnnJ}di");
                // Disabling the object also stops TrueOrFalse from replaying its animation, since
                // that loop checks IsEnabled every frame.
                Collection.Get(3).Disable();
                blocklyLogger.Log("05]=Pj;E|saIrux*o,`e");
                Score.Value = VMath.Sum(Score.Value, 1);
            }

            BlocklyLogger.ExitScope(blocklyLogger);
            yield break;
        }

        private IEnumerator Zone_0_ObjectEnteredHandler2(Wrapper zoneTarget, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("7QgU63K@CvSf]]!UL*ST");
            blocklyLogger.Log("(8;_+NZ79G1Nc@KA)qQ]");
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(17))))
            {
                blocklyLogger.Log("fJyq`m7D,:Ij7=3-pUtx");
                Collection.Get(17).Disable();
                blocklyLogger.Log("bN-=HQIYd;2]gV9,_{Th");
                Score.Value = VMath.Sum(Score.Value, 1);
            }

            BlocklyLogger.ExitScope(blocklyLogger);
            yield break;
        }

        private IEnumerator Zone_0_ObjectEnteredHandler3(Wrapper zoneTarget, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope(")bSwg|c7%mo.G!0em;{g");
            blocklyLogger.Log("UqINedm`s|+N@;}rR)G7");
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(10))))
            {
                blocklyLogger.Log("9nDeQBH1s6:s%%XT@Ol6");
                Collection.Get(10).Disable();
                blocklyLogger.Log("3:,ZVhDrEA(_aaaDaog/");
                Score.Value = VMath.Sum(Score.Value, 1);
            }

            BlocklyLogger.ExitScope(blocklyLogger);
            yield break;
        }

        private IEnumerator Zone_0_ObjectEnteredHandler4(Wrapper zoneTarget, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("-uvvS[.uAJ/E)}CRqz#q");
            blocklyLogger.Log("*.:Om]y!O/cA*14$n-Ko");
            // Attached to object 19's zone, which TrueOrFalse2 activates after Score reaches 3;
            // only object 2 entering it leads to the scene load.
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(2))))
            {
                blocklyLogger.Log("X^3~-]Y*t84%rjLNlGrX");
                // A real-time wait, so the 2 seconds are not scaled by Time.timeScale; the null
                // yield after it waits one more frame before the load.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
                blocklyLogger.Log("dPZ#6LZMu)oJAfN=L$xg");
                yield return null;
                // Loads the scene identified by this string.
                Scene.Load("d13cb77c-2bde-4854-8570-4e05061fba27");
            }

            BlocklyLogger.ExitScope(blocklyLogger);
        }

        /// <summary>
        /// This and the next two use handlers share one pattern for objects 3, 10 and 17: play the
        /// object's animation, then run its MotionBehaviour's MoveToObjectAtSpeed toward object 13
        /// at speed 2. The calls go through dynamic, so a missing member fails only at run time.
        /// </summary>
        private IEnumerator OnObjectUsedHandler1(dynamic hand, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("q0_G_g#7XdKV=NtN%5nj");
            blocklyLogger.Log("[6LE*,aKmSuSXzS;.g[D");
            (Collection.Get(3) as dynamic).PlayAnimation();
            blocklyLogger.Log("#/z?P-u,W9=cJr}R;xPz");
            // Yielding the started coroutine holds this handler until the motion coroutine ends,
            // and only then is the log scope exited.
            yield return StartCoroutine((Collection.Get(3).GetBehaviour<MotionBehaviour>() as dynamic).MoveToObjectAtSpeed(Collection.Get(13), 2));
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        private IEnumerator OnObjectUsedHandler2(dynamic hand, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope(".*/tJw`sk~#pvdiij6,Z");
            blocklyLogger.Log("!@j;8BM.x.-`00q42cbu");
            (Collection.Get(10) as dynamic).PlayAnimation();
            blocklyLogger.Log("a|!k:^0%*nE2gtD]5}LY");
            yield return StartCoroutine((Collection.Get(10).GetBehaviour<MotionBehaviour>() as dynamic).MoveToObjectAtSpeed(Collection.Get(13), 2));
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        private IEnumerator OnObjectUsedHandler3(dynamic hand, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("osGn_vRU(AF+4Kd+FMc9");
            blocklyLogger.Log("`yB,GbE:Os%5Y:L3Igj5");
            (Collection.Get(17) as dynamic).PlayAnimation();
            blocklyLogger.Log("D+:fldGDXTqm:bU4K|cP");
            yield return StartCoroutine((Collection.Get(17).GetBehaviour<MotionBehaviour>() as dynamic).MoveToObjectAtSpeed(Collection.Get(13), 2));
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        protected override IEnumerator PrepareScene()
        {
            //Ждем пока будут выполнены все корутины, использованные в Awake и Start
            var runningCoroutinesCounter = 0;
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

        /// <summary>
        /// Unity runs each started coroutine synchronously up to its first yield. In this order, To
        /// starts its sound and TrueOrFalse plays the enabled animations once. TrueOrFalse3 then
        /// stops those animations and enables the three objects, and TrueOrFalse2 makes its first
        /// Score check.
        /// </summary>
        protected override void Setup()
        {
            Score.ValueChanged += OnValueChanged__Score;
            StartCoroutine(To());
            StartCoroutine(TrueOrFalse());
            StartCoroutine(TrueOrFalse3());
            StartCoroutine(TrueOrFalse2());
        }

        /// <summary>
        /// Handlers are named by string, so renaming a handler method needs the matching string
        /// changed here. Object 13 gets three handlers on the same zone event and object 19 one.
        /// The InteractionBehaviour of each of objects 3, 10 and 17 gets one use handler.
        /// </summary>
        protected override void Events()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("V@XQ!YY03p:oA~L0_Yw7");
            blocklyLogger.Log("vDn.S@!|=Wm*U*$R]mdC");
            LogicUtils.AddEventHandler(this, Collection.Get(13), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");
            blocklyLogger.Log(".+H:qg^nkMFcA?]%43ec");
            LogicUtils.AddEventHandler(this, Collection.Get(13), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");
            blocklyLogger.Log("D_vK-,X6maHM#PzK8qhT");
            LogicUtils.AddEventHandler(this, Collection.Get(13), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler3");
            blocklyLogger.Log("Xz%NdvTIo]=rn@slCkv4");
            LogicUtils.AddEventHandler(this, Collection.Get(19), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler4");
            blocklyLogger.Log("=pxC!QZt}WZ(_^=QFRnw");
            LogicUtils.AddEventHandler(this, Collection.Get(3).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
            blocklyLogger.Log("g~R9p|H,{/$?i1M:A%;1");
            LogicUtils.AddEventHandler(this, Collection.Get(10).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
            blocklyLogger.Log("=AeDIbaxg(T8k%`bx,oE");
            LogicUtils.AddEventHandler(this, Collection.Get(17).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        private IEnumerator To()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("Z-;lQfK4It@^B:Lw8}Tv");
            blocklyLogger.Log("e5h1#N_}H1yg~LV6*^6c");
            blocklyLogger.Log(":/5!s{C`{s54oiL7azyj");
            (Collection.Get(3) as dynamic).SetAnimationByIndex(0);
            blocklyLogger.Log("NVX{[drCDs),vS6}MS%[");
            // Score is set to 0 only after the sound coroutine finishes, so a point scored while
            // the sound is still playing is overwritten by this assignment.
            yield return StartCoroutine((Collection.Get(15) as dynamic).PlaySound());
            blocklyLogger.Log("pp3+U$7p[{4,)/:BrAHc");
            Score.Value = 0;
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }

        private IEnumerator TrueOrFalse()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("]%?wxRiNVNmrl]Az]5k}");
            blocklyLogger.Log("eYLWb0Gn%}L{EMHW+Z[b");
            // Loops for the life of the coroutine, one pass per frame; each of objects 3, 17 and
            // 10 gets PlayAnimation every frame while it stays enabled.
            for (;;)
            {
                blocklyLogger.Log("59Ebu9d#kvi5qcjyd+Ah");
                if (VCompare.NotEmpty(Collection.Get(3).IsEnabled()))
                {
                    blocklyLogger.Log("i5P3B$@5p`z4oETkw6~6");
                    (Collection.Get(3) as dynamic).PlayAnimation();
                }

                blocklyLogger.Log(")9)}E$-Z(-v1.6$[8JS^");
                if (VCompare.NotEmpty(Collection.Get(17).IsEnabled()))
                {
                    blocklyLogger.Log("_4in-NMOwI2+E;.l!WFB");
                    (Collection.Get(17) as dynamic).PlayAnimation();
                }

                blocklyLogger.Log(".gD9]o-#EQ*B[X#g!9O_");
                if (VCompare.NotEmpty(Collection.Get(10).IsEnabled()))
                {
                    blocklyLogger.Log("Pjvd!z2al!30uHFRR2Po");
                    (Collection.Get(10) as dynamic).PlayAnimation();
                }

                yield return null;
            }
        }

        private IEnumerator TrueOrFalse2()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("uu5A+%~%Nt]+t6hP+TLK");
            blocklyLogger.Log("Z~bR8;ENkZ5mj7sq#YY}");
            // Polls once per frame. With Score at 3 it waits 4 real seconds, sets object 6 to
            // animation index 0, plays sound 18 to its end, waits 4 seconds, activates object 19
            // and waits 20 seconds. If Score is still 3 after that, the whole sequence runs again.
            for (;;)
            {
                blocklyLogger.Log("yv,{leZ$NV={IYHrHb??");
                if (VCompare.NotEmpty(VCompare.Equals(Score.Value, 3)))
                {
                    blocklyLogger.Log("_*EAM^1u;{(YawqU-4OG");
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(4));
                    blocklyLogger.Log("A~L%P?OvI~_P2|%od-0d");
                    (Collection.Get(6) as dynamic).SetAnimationByIndex(0);
                    blocklyLogger.Log("@atU{M[$0n?+,Do/VyuH");
                    yield return StartCoroutine((Collection.Get(18) as dynamic).PlaySound());
                    blocklyLogger.Log("uVLrP2^nOhrRis*=865U");
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(4));
                    blocklyLogger.Log("E?+q]sk[R.Xf*A:SA4ed");
                    // Object 19 is the zone watched by Zone_0_ObjectEnteredHandler4, so this step
                    // leads on to the scene change.
                    Collection.Get(19).Activate();
                    blocklyLogger.Log("`GksX#6mcf.{vVeh/M]u");
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(20));
                }

                yield return null;
            }
        }

        /// <summary>
        /// Runs once from Setup: it stops the three animations, then enables objects 3, 17 and 10,
        /// so TrueOrFalse's IsEnabled checks pass until a zone handler disables an object.
        /// </summary>
        private IEnumerator TrueOrFalse3()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("+5=ZOHBuIKxc5[]!Uxaf");
            blocklyLogger.Log("ay3c}F-(jcu+C`3t3]n:");
            blocklyLogger.Log("@`{wEF5|xvG/$TR8C?}H");
            (Collection.Get(3) as dynamic).StopAnimation();
            blocklyLogger.Log("oeci+~:U4{R#s#ot@o+_");
            (Collection.Get(17) as dynamic).StopAnimation();
            blocklyLogger.Log("sRnGgT+rVp{Eg9#$*=/u");
            (Collection.Get(10) as dynamic).StopAnimation();
            blocklyLogger.Log("]~1SWB[zPG8^P1#a9#Eb");
            // Enabling comes after the stops, so from the next frame TrueOrFalse resumes playing
            // each animation while its object stays enabled.
            Collection.Get(3).Enable();
            blocklyLogger.Log("6]sf$!A`p@-/Hm{c#~TH");
            Collection.Get(17).Enable();
            blocklyLogger.Log("[zQ/NRE@vmv~6-UtmElE");
            Collection.Get(10).Enable();
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
    }
}
