namespace Evvavo
{
    public class LogicOfScene24 : SceneLogic
    {
        #region Events handlers

        /// <summary>
        /// Компонент Progress Bar завершил анимацию
        /// </summary>
        /// <param name="sender">
        /// Condition 1
        /// </param>
        private System.Collections.IEnumerator OnCompleteHandler1(Wrapper sender)
        {
			var bl = BlocklyLogger.EnterScope("}BtEhfUu:[SLAO#0G3?.");
			
			bl.Log("o(z9$RR,zCd4zieVVYwo");
			// The realtime wait is not scaled by Time.timeScale, so the pause stays one second
			// even when the scene is slowed or paused.
			yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
			
			bl.Log("F!jW37MoVyOT+]e:7aJX");
			Collection.Get(45).Play();
            
			BlocklyLogger.ExitScope(bl);
		}

        /// <summary>
        /// Компонент Progress Bar завершил анимацию
        /// </summary>
        /// <param name="sender">
        /// Condition 2
        /// </param>
        private System.Collections.IEnumerator OnCompleteHandler2(Wrapper sender)
        {
			var bl = BlocklyLogger.EnterScope("q=a$33oRO`27JZl^d/C2");
			
			bl.Log("V;9;NKWT0.@dcxEJU)l~");
			// Mouse look is also set to Allowed here, although Setup_ changes only teleportation
			// and WASD movement.
			Collection.Get(2).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
			
			bl.Log("iOvuF[E3JGk-1i@Z1l^C");
			Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
			
			bl.Log("~xCmlRTVi*!:h:;0jLrN");
			Collection.Get(2).IsMouseLookEnabled = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
			BlocklyLogger.ExitScope(bl);
			yield break;
		}

        /// <summary>
        /// Срабатывает, когда в зону триггеров входит любой объект из другой зоны триггеров.
        /// </summary>
        /// <param name="zoneTarget">
        /// Зона триггера, на которую установлен обработчик
        /// </param>
        /// <param name="sender">
        /// Произвольная зона триггера
        /// </param>
        private System.Collections.IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
        {
			var bl = BlocklyLogger.EnterScope("Yt,V4w|28I;zcP~fSnSY");
			
			bl.Log("_3nBNDT=44NLe#tfTUZV");
			// Loading starts one frame after the event rather than inside the trigger callback.
			yield return null;
			
			Scene.Load("cc1eb061-f0bf-4417-b1d0-5048119dd359");
			BlocklyLogger.ExitScope(bl);
		}

        /// <summary>
        /// Срабатывает, когда в зону триггеров входит любой объект из другой зоны триггеров.
        /// </summary>
        /// <param name="zoneTarget">
        /// Зона триггера, на которую установлен обработчик
        /// </param>
        /// <param name="sender">
        /// Произвольная зона триггера
        /// </param>
        private System.Collections.IEnumerator Zone_0_ObjectEnteredHandler2(Wrapper zoneTarget, Wrapper sender)
        {
			var bl = BlocklyLogger.EnterScope("S6]7R-XA2sJM_YL,B_f$");
			
			bl.Log("TCoQSkN-g#fUE:XIomeK");
			yield return null;
			
			Scene.Load("d94bba38-e962-4df6-a17f-13cc20200531");
			BlocklyLogger.ExitScope(bl);
		}

        #endregion

        #region Methods


		/// <summary>
		/// Обязательно вызывайте для корректной работы вложенный контент при выходе
		///  из сцены
		/// </summary>
		protected override System.Collections.IEnumerator PrepareScene()
		{
			int runningCoroutinesCounter = 0;
			while (runningCoroutinesCounter > 0)
			{
				yield return null;
			}
			yield return true;
		}

		/// <summary>
		/// Метод срабатывает при изменении режима на VR.
		/// </summary>
		protected override void OnPlatformModeChangedToVr()
		{
		}

		/// <summary>
		/// Метод срабатывает при изменении режима на десктоп.
		/// </summary>
		protected override void OnPlatformModeChangedToDesktop()
		{
		}

        /// <summary>
        /// Обрабатывает событие начало работы сцены.
        /// </summary>
        protected override void Setup()
        {
            // Setup_ runs as a coroutine, so its steps run only after Setup has already returned.
            StartCoroutine(Setup_());
        }
        
        /// <summary>
        /// Задает алгоритмы выполнения на события.
        /// </summary>
        protected override void Events()
        {
			var bl = BlocklyLogger.EnterScope("4L4@b2Jv5Ivd0xZ?%ij|");
            
			bl.Log("#e=nWZucVV+7.qe;,A^N");
			// Handlers are bound by method name as a string, so renaming a handler method also
			// needs the string here changed.
			LogicUtils.AddEventHandler(this, Collection.Get(44), "OnComplete", "OnCompleteHandler1");

			bl.Log("QXTBfG2in/7BK;RzJ?us");
			LogicUtils.AddEventHandler(this, Collection.Get(45), "OnComplete", "OnCompleteHandler2");

			bl.Log("*,TG8SNW[{GhoFF15e77");
			// Zones 41 and 43 each load a different scene, so whichever zone fires first decides
			// which scene loads.
			LogicUtils.AddEventHandler(this, Collection.Get(41), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");

			bl.Log("wPS/2;:A/%:()TcT_PzN");
			LogicUtils.AddEventHandler(this, Collection.Get(43), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");
			BlocklyLogger.ExitScope(bl);
		}

        #endregion

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref = "LogicOfScene24"/>.
        /// </summary>
        public LogicOfScene24()
        {
        }
		
		private System.Collections.IEnumerator Setup_()
		{
			var bl = BlocklyLogger.EnterScope("%s^]P{VNF=*lEj}p:e(s");
			
			bl.Log("F1]-!D_B(tmK)m`w-QSJ");
			bl.Log("~Nj:miAFNlp8C;8e$)Wr");
			// Movement stays prohibited until object 45 finishes, where OnCompleteHandler2 sets
			// these flags back to Allowed.
			Collection.Get(2).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
			
			bl.Log("!x%-E,/3++7$w1_2OwfB");
			Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
			
			bl.Log("[_`Mb~o8hQ+;aH#?LV2!");
			Collection.Get(38).SetAnimationByIndex(0);
			
			bl.Log("ovEwO5ZPdPi3Lza[z[S#");
			// Starting 44 here begins the chain: 44 completes, then 45 plays after a one-second
			// pause, then the player is released.
			Collection.Get(44).Play();
			BlocklyLogger.ExitScope(bl);
			yield return null;
		}
    }
}
