/*
 * Exposes two scripted actions that forward to TimerBehaviour_0: enabling a timer at a given hour
 * and minute, and disabling it. Enabling first validates and converts each untyped argument to
 * int, logging an error and returning before any forward call if either fails. Both forward calls
 * are wrapped in DebugUtils.ExecuteActionWithTryCatch together with the descriptor's game object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Evvavo;
using Evvavo.Public;
using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    public partial class TabletWrapper : Wrapper
    {
        [ActionAttribute("enable timer", "включить таймер")]
        [ArgsFormat("at {%}:{%}", "на {%}:{%}")]
        public void TimerBehaviour_0_EnableTimer([SourceTypeContainer(typeof(int))] object hours, [SourceTypeContainer(typeof(int))] object minutes)
        {
            dynamic __converted_hours;
            // Hours are checked first, so a bad hours value is reported as argument index 0 and
            // minutes are never validated.
            if (!Validation.ValidateAndConvert(hours, typeof(int), out __converted_hours))
            {
                UnityEngine.Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, hours, nameof(TimerBehaviour_0_EnableTimer), 0));
                return;
            }

            dynamic __converted_minutes;
            if (!Validation.ValidateAndConvert(minutes, typeof(int), out __converted_minutes))
            {
                // Index 1 marks minutes as the failing argument in the logged error.
                UnityEngine.Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, minutes, nameof(TimerBehaviour_0_EnableTimer), 1));
                return;
            }

            DebugUtils.ExecuteActionWithTryCatch(() =>
            {
                // Both converted values pass through casts to int.
                TimerBehaviour_0.EnableTimer((int)__converted_hours,(int)__converted_minutes);
            }, VarwinObjectDescriptor.gameObject);
        }

        [ActionAttribute("disable timer", "выключить таймер")]
        public void TimerBehaviour_0_DisableTimer()
        {
            DebugUtils.ExecuteActionWithTryCatch(() =>
            {
                TimerBehaviour_0.DisableTimer();
            }, VarwinObjectDescriptor.gameObject);
        }
    }
}
