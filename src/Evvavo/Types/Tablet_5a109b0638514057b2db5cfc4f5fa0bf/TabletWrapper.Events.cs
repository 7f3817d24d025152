/*
 * Declares a button-click event carrying a string id and a timer-finished event, each labelled in
 * two languages and raised through a public Invoke method that does nothing when there are no
 * subscribers.
 */
using System;
using UnityEngine;
using Evvavo.Public;
using Evvavo;
using Object = UnityEngine.Object;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    public partial class TabletWrapper : Wrapper
    {
        [LogicEvent("button clicked", "нажата кнопка")]
        public event Action<string> ContentBehaviour_0_OnClick;

        /// <summary>
        /// The Action&lt;string&gt; signature matches ButtonBlock.Clicked, so this method can
        /// subscribe to it directly.
        /// </summary>
        public void ContentBehaviour_0_OnClickInvoke(string id)
        {
            ContentBehaviour_0_OnClick?.Invoke(id);
        }

        [LogicEvent("timer finished", "таймер завершен")]
        public event Action TimerBehaviour_0_TimerFinished;

        public void TimerBehaviour_0_TimerFinishedInvoke()
        {
            TimerBehaviour_0_TimerFinished?.Invoke();
        }
    }
}
