/*
 * Drives one scene through coroutines on a SceneLogic subclass, acting on scene objects fetched by
 * index from Collection and calling most of their members through dynamic, so a missing member
 * fails only at runtime. PrepareScene runs one gravity step and waits for it. Setup starts seven
 * coroutines without awaiting them, and four of them poll object state forever. Events binds two
 * click handlers on object 23 and one enter handler each on objects 21 and 26. The handlers and
 * the polling loops are coupled only through the enabled state of objects 3 and 6: disabling or
 * enabling those objects switches which loop moves object 2.
 */
using System.Collections;
using System.Collections.Generic;
using Evvavo;
using Evvavo.Core.Behaviours.ConstructorLib;
using UnityEngine;

namespace Evvavo
{
    public class LogicOfScene39 : SceneLogic
    {
        /// <summary>
        /// First of two handlers bound to object 23's ContentBehaviour_0_OnClick; it yields until
        /// the coroutine returned by object 28's PlaySound ends, so ExitScope runs only after that
        /// coroutine finishes.
        /// </summary>
        private IEnumerator ContentBehaviour_0_OnClickHandler1(string id, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("WwuGg]oRj9%{CPg[y//)");
            blocklyLogger.Log("|U%VJ,dU?,kuxbOUL~kY");
            yield return this.StartCoroutine(((dynamic)Collection.Get(28)).PlaySound());
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        /// <summary>
        /// Second handler for the same click event. It drives object 3 through three legs (to 17,
        /// 19, then 21) at speed 4, setting yaw 90 and then 180 between legs; each leg is awaited,
        /// so a rotation never overlaps a move.
        /// </summary>
        private IEnumerator ContentBehaviour_0_OnClickHandler2(string id, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("I7D2K%)]AkxyZ9JLZ{4!");
            blocklyLogger.Log("0}mS6E_G;Lf=CvDWZ+0[");
            // WaitForSecondsRealtime counts unscaled time, so this 2 second delay holds even when
            // Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
            blocklyLogger.Log("(~m90xc@Cu@BoOcc$hV#");
            // Once object 3 is disabled, Variable_modifier_118 and TryResetToParent_21 start
            // acting on every pass, rotating object 2 to match object 3 and teleporting it onto
            // object 3, so object 2 rides along during the moves below.
            Collection.Get(3).Disable();
            blocklyLogger.Log("48,=`_+86n_9[Qhf{OC#");
            yield return this.StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(17), 4));
            blocklyLogger.Log("Wg4/5msr2A9ALKvY}L8r");
            ((dynamic)Collection.Get(3).GetBehaviour<RotateBehaviour>()).SetRotation(DynamicCast.ConvertToVector3(0, 90, 0));
            blocklyLogger.Log(":(o2`_?`Gq]9Vw}O;U/q");
            yield return this.StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(19), 4));
            blocklyLogger.Log("W(!nrz=S:6EB18f]Mc+*");
            ((dynamic)Collection.Get(3).GetBehaviour<RotateBehaviour>()).SetRotation(DynamicCast.ConvertToVector3(0, 180, 0));
            blocklyLogger.Log("p2CD6.)D6zgVEXk:PVvt");
            // Object 21 is also the zone whose ObjectEntered event is bound to
            // Zone_0_ObjectEnteredHandler1 in Events.
            yield return this.StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(21), 4));
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        /// <summary>
        /// Re-enables object 3, which stops the two loops that follow it, and disables object 6,
        /// which starts TryResetToParent_36 teleporting object 2 to object 21 every 10 ms. It then
        /// sends object 3 to object 26 at speed 3 and sets object 29's Volume to 0.6.
        /// </summary>
        private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("`XqBtbJ(K{=BJxfL9K=?");
            blocklyLogger.Log("TeEbfX#t/wwBdI_q$=gP");
            Collection.Get(3).Enable();
            blocklyLogger.Log("F/zPh~EKV;98Il]C{jAh");
            Collection.Get(6).Disable();
            blocklyLogger.Log("K%T:6EE1QR0dE__5_ccj");
            ((dynamic)Collection.Get(3).GetBehaviour<RotateBehaviour>()).SetRotation(DynamicCast.ConvertToVector3(0, 90, 0));
            blocklyLogger.Log("$poPGFQF9}1H_Eu%*ksy");
            yield return this.StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(26), 3));
            blocklyLogger.Log("]nHTg-#./59Nh(8,dl9f");
            ((dynamic)Collection.Get(29)).Volume = 0.6f;
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        /// <summary>
        /// Runs when zone 26 reports an object entering. Deactivate is a separate call from
        /// Disable, and the polling loops test only IsDisabled. The final 5 second realtime wait
        /// only delays ExitScope.
        /// </summary>
        private IEnumerator Zone_0_ObjectEnteredHandler2(Wrapper zoneTarget, Wrapper sender)
        {
            var blocklyLogger = BlocklyLogger.EnterScope("bMkc/C#~:-W6vTs`nuMZ");
            blocklyLogger.Log("-U1ww!2)%+bWr=`0L7w+");
            ((dynamic)Collection.Get(50)).PlayAnimation();
            blocklyLogger.Log("ylJ]T4,qlGQD_(|3C7H#");
            Collection.Get(3).Deactivate();
            blocklyLogger.Log("Xvc+%LAo]hsWU=fJYBTb");
            Collection.Get(27).Activate();
            blocklyLogger.Log("8ukdF$A2!?;!YDPIn-=x");
            // StopCoroutine here is object 28's own member resolved at runtime, not
            // MonoBehaviour.StopCoroutine; its return value goes to this.StartCoroutine, whose
            // overload is also picked at runtime.
            yield return this.StartCoroutine(((dynamic)Collection.Get(28)).StopCoroutine());
            blocklyLogger.Log("(Ue2m6p=/PohJa=Gdq{)");
            ((dynamic)Collection.Get(51)).SetAnimationByIndex(0);
            blocklyLogger.Log("h,~$~s/_-XkOFGDUPWzc");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(5));
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        /// <summary>
        /// The counter is raised before the local coroutine starts and lowered inside it before its
        /// first yield. Unity runs a started coroutine synchronously up to its first yield, so the
        /// count goes 0, then 1, then back to 0 before the while loop is reached, and the loop
        /// yields no frames.
        /// </summary>
        protected override IEnumerator PrepareScene()
        {
            int runningCoroutinesCounter = 0;

            IEnumerator SetPlayerGravity()
            {
                var blocklyLogger = BlocklyLogger.EnterScope("J5bw1Mtzyh+ot9;~.#zU");
                blocklyLogger.Log(",yAKwJMS7H%SN$Qj7nCD");
                blocklyLogger.Log("=jygFQ(7T{4Y,@!EhEd]");
                ((dynamic)Collection.Get(2)).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
                BlocklyLogger.ExitScope(blocklyLogger);
                runningCoroutinesCounter--;
                yield return null;
            }

            runningCoroutinesCounter++;
            this.StartCoroutine(SetPlayerGravity());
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
        /// All seven coroutines are started in the same call and interleave frame by frame.
        /// ContentBehaviour_0_AddButtonBlocks, Variable_modifier_118 and both TryResetToParent
        /// loops never end, and nothing here stops them.
        /// </summary>
        protected override void Setup()
        {
            this.StartCoroutine(this.FindVariables());
            this.StartCoroutine(this.Variable_modifier_2());
            this.StartCoroutine(this.Variable_setter_113());
            this.StartCoroutine(this.ContentBehaviour_0_AddButtonBlocks());
            this.StartCoroutine(this.Variable_modifier_118());
            this.StartCoroutine(this.TryResetToParent_36());
            this.StartCoroutine(this.TryResetToParent_21());
        }

        /// <summary>
        /// Handlers are bound by method name through LogicUtils.AddEventHandler. nameof keeps the
        /// handler names in step with renames, but the event names are plain strings that must
        /// match exactly.
        /// </summary>
        protected override void Events()
        {
            var blocklyLogger = BlocklyLogger.EnterScope(",hmMRV{ds2G0FW:[mKoX");
            blocklyLogger.Log("L|170hR;Ib+Q%eorG@n$");
            LogicUtils.AddEventHandler((object)this, (object)Collection.Get(23), "ContentBehaviour_0_OnClick", nameof(ContentBehaviour_0_OnClickHandler1));
            blocklyLogger.Log("DgYqYmg%qD0GsF8v2f0;");
            LogicUtils.AddEventHandler((object)this, (object)Collection.Get(23), "ContentBehaviour_0_OnClick", nameof(ContentBehaviour_0_OnClickHandler2));
            blocklyLogger.Log("Ot?,Gj2/r7TeA=Ss9DaH");
            LogicUtils.AddEventHandler((object)this, (object)Collection.Get(21), "Zone_0_ObjectEntered", nameof(Zone_0_ObjectEnteredHandler1));
            blocklyLogger.Log("U6UIWRpXO3$WXa2I8Vz!");
            LogicUtils.AddEventHandler((object)this, (object)Collection.Get(26), "Zone_0_ObjectEntered", nameof(Zone_0_ObjectEnteredHandler2));
            BlocklyLogger.ExitScope(blocklyLogger);
        }

        /// <summary>
        /// Sets object 2's rotation to yaw 180, teleports it to object 1, then sets yaw 0, awaiting
        /// each rotation before the next step.
        /// </summary>
        private IEnumerator FindVariables()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("W_{[]}!*2@N]iJy(97%?");
            blocklyLogger.Log(":LMvodjO~lmu9lK{#@Iy");
            blocklyLogger.Log("}(5mx;rMQfGM%,[C}xfh");
            yield return this.StartCoroutine(((dynamic)Collection.Get(2)).SetRotation(DynamicCast.ConvertToVector3(0, 180, 0)));
            blocklyLogger.Log("be`~MAp=.7]={03?gJ*z");
            ((dynamic)Collection.Get(2)).TeleportToObject(Collection.Get(1));
            blocklyLogger.Log("v3N`Uh{23am5!TtA*pB4");
            yield return this.StartCoroutine(((dynamic)Collection.Get(2)).SetRotation(DynamicCast.ConvertToVector3(0, 0, 0)));
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }

        /// <summary>
        /// Stops object 27's animation at start; Zone_0_ObjectEnteredHandler2 later activates
        /// object 27. The three permission properties of object 2 all get the same Prohibited
        /// value.
        /// </summary>
        private IEnumerator Variable_modifier_2()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("qb#@jkO%mU%76(2-.|`m");
            blocklyLogger.Log("v!justBK+b:C6l$w:Wc}");
            blocklyLogger.Log("9tuoW3{po*WRr%-?oA#-");
            ((dynamic)Collection.Get(27)).StopAnimation();
            blocklyLogger.Log("J63|iF!M:RLj^;C=}(M{");
            ((dynamic)Collection.Get(2)).IsMouseLookEnabled = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            blocklyLogger.Log("KNSO`um^,4+.Ly%ywj~D");
            ((dynamic)Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            blocklyLogger.Log("D:[bZx,Xfmwd$!0U.cnE");
            ((dynamic)Collection.Get(2)).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }

        /// <summary>
        /// Adds one button to object 23, the object whose ContentBehaviour_0_OnClick events start
        /// both click handlers, passing the same label text as both the first and second argument.
        /// </summary>
        private IEnumerator Variable_setter_113()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("@*TjGdrjd7yVXM1U*Wkj");
            blocklyLogger.Log("QM0s=8R2pn/]V=K]UynM");
            blocklyLogger.Log("sF#=*5|ygRySi*jF[o!q");
            ((dynamic)Collection.Get(23)).ContentBehaviour_0_AddButtonBlock("Начнем полет", "Начнем полет", DynamicValueDictionary.Get("Varwin.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType.Normal"));
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }

        /// <summary>
        /// Despite its name, this is a polling loop: while object 30 is disabled, object 2 is
        /// teleported to object 36 every 10 ms. The loop has no exit, so ExitScope is never
        /// reached.
        /// </summary>
        private IEnumerator ContentBehaviour_0_AddButtonBlocks()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("/$MT+66Sk2ZWEMo5lj6M");
            blocklyLogger.Log("7*]705_YA$Ph{w/O-~rg");
            while (true)
            {
                // A 0.01 s wait means at most one check per frame whenever a frame takes longer
                // than 10 ms.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(0.01f));
                blocklyLogger.Log(",)u;,rp6lD!=aLNiXie@");
                if (VCompare.NotEmpty(Collection.Get(30).IsDisabled()))
                {
                    blocklyLogger.Log("D#?LH6?@QyTqNFVWjZ)l");
                    ((dynamic)Collection.Get(2)).TeleportToObject(Collection.Get(36));
                }
            }
        }

        /// <summary>
        /// Unlike the other loops, this one checks first and then yields null, so it tests object 3
        /// on every frame, including the first.
        /// </summary>
        private IEnumerator Variable_modifier_118()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("mEon9aJ2OLZPZvQ/xPJ:");
            blocklyLogger.Log("!5;[RRH`!Ka_.5hS:AP`");
            while (true)
            {
                blocklyLogger.Log("E2ijI}Gc:aX!^1/nB=fw");
                if (VCompare.NotEmpty(Collection.Get(3).IsDisabled()))
                {
                    blocklyLogger.Log("OPPqG08D@pyk{VGkzU_F");
                    ((dynamic)Collection.Get(2)).RotateTo(DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.RotationTypes.SameAsObject"), Collection.Get(3));
                }
                yield return null;
            }
        }

        /// <summary>
        /// While object 6 is disabled, which Zone_0_ObjectEnteredHandler1 causes, object 2 is
        /// pinned to object 21 by a teleport every 10 ms.
        /// </summary>
        private IEnumerator TryResetToParent_36()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("0@;Y)!@(Tn].VR/870-7");
            blocklyLogger.Log("|n)|78#ox@M#u*O0I!dJ");
            while (true)
            {
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(0.01f));
                blocklyLogger.Log("37{=%4x0z,:).J?!Q;o5");
                if (VCompare.NotEmpty(Collection.Get(6).IsDisabled()))
                {
                    blocklyLogger.Log("EPz)U#|Xz)o_ZQWO[i{C");
                    ((dynamic)Collection.Get(2)).TeleportToObject(Collection.Get(21));
                }
            }
        }

        /// <summary>
        /// While object 3 is disabled, object 2 is teleported onto object 3 every 10 ms. It acts in
        /// the same periods as Variable_modifier_118, which handles rotation.
        /// </summary>
        private IEnumerator TryResetToParent_21()
        {
            var blocklyLogger = BlocklyLogger.EnterScope("M*U4N)w)sE#3Eqj+:bJ|");
            blocklyLogger.Log("d*Ic:N]DzWXgj{jUa^Yp");
            while (true)
            {
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(0.01f));
                blocklyLogger.Log("kGbn0aafs1TMxnZBshL%");
                if (VCompare.NotEmpty(Collection.Get(3).IsDisabled()))
                {
                    blocklyLogger.Log("CB{[(6;5m9EGOyK))xV,");
                    ((dynamic)Collection.Get(2)).TeleportToObject(Collection.Get(3));
                }
            }
        }
    }
}
