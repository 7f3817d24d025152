/*
 * Wraps a Unity game object that holds an audio component, exposing its settings, state checks,
 * playback actions and completion event as loosely typed members tagged with Variable, Checker,
 * Action and LogicEvent attributes. The constructor finds the descriptor, the audio component and
 * two named network components, subscribes to the audio's completion event and registers the
 * looped-option enum values under string keys. Setters and Seek validate and convert the incoming
 * object first; on failure they log an error and return without touching the audio. Otherwise
 * every call to the audio component goes through DebugUtils together with the descriptor's game
 * object.
 */
using System;
using System.Linq;
using Evvavo;
using UnityEngine;
using UnityEngine.Events;
using Evvavo.Public;
using Object = UnityEngine.Object;
using Unity.Netcode;
namespace Evvavo.Types.RenvaZa
{
	public class VarwinAudioWrapper : Evvavo.Wrapper
	{
		/// <summary>
		/// Found on the wrapped game object itself, not its children; its game object is passed to
		/// every DebugUtils call below.
		/// </summary>
		public readonly Evvavo.Public.VarwinObjectDescriptor VarwinObjectDescriptor;
		
		public readonly EvvavoAudio VarwinAudio_0;
		/// <summary>
		/// Null when the descriptor lists no component named "VarwinAudioSync_0", because
		/// FirstOrDefault yields null and ?. carries it through the cast.
		/// </summary>
		public readonly NetworkEvvavoAudio VarwinAudioSync_0;
		/// <summary>
		/// Null in the same way as VarwinAudioSync_0 when no component named "NetworkObject_0" is
		/// listed.
		/// </summary>
		public readonly Unity.Netcode.NetworkObject NetworkObject_0;
		
		public VarwinAudioWrapper(GameObject gameObject) : base(gameObject) 
		{
			// If the game object has no descriptor this is null, and the next statement throws
			// NullReferenceException, so construction fails.
			VarwinObjectDescriptor = gameObject.GetComponent<Evvavo.Public.VarwinObjectDescriptor>();
			
			
			// Passing true includes inactive children in the search. The cast throws
			// InvalidCastException if the first VarwinObject found is not an EvvavoAudio. If none
			// is found the field is null and the subscription below throws.
			VarwinAudio_0 = (EvvavoAudio) VarwinObjectDescriptor.GetComponentInChildren<Evvavo.Public.VarwinObject>(true);
			VarwinAudioSync_0 = (NetworkEvvavoAudio) VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "VarwinAudioSync_0")?.Component;
			NetworkObject_0 = (Unity.Netcode.NetworkObject) VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
			
			// Links the audio's completion to this wrapper's OnComplete event through
			// OnCompleteInvoke; the constructor adds this handler and no code here removes it.
			VarwinAudio_0.OnComplete += OnCompleteInvoke;
			
			
			// Stores each enum value under a fixed string key so it can be looked up by name; the
			// key text must stay as written, including the "NotLopped" spelling on the next line.
			DynamicValueDictionary.Set("Varwin.Types.RenvaZa.VarwinAudio.SetLoopedOptions.Looped", EvvavoAudio.SetLoopedOptions.Looped);
			DynamicValueDictionary.Set("Varwin.Types.RenvaZa.VarwinAudio.SetLoopedOptions.NotLopped", EvvavoAudio.SetLoopedOptions.NotLopped);
		}
		
		#region VARIABLES
		[IgnoreLogicEditorGetter()]
		[SourceTypeContainer(typeof(EvvavoAudio.SetLoopedOptions))]
		[Variable("", null, null, null, null, null, null, "", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "", null, null, null, null, null, null, "", null, null, null, null, null, null, null, null, null, null, null)]
		public object SetLoopedOption
		{
			get{
				// Returns the audio's current option boxed as object, read inside
				// DebugUtils.ExecuteFunctionWithTryCatch.
				return DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.SetLoopedOption; }, VarwinObjectDescriptor.gameObject);
			}
			set
			{
				// Starts as null; it is filled through the ref argument only when validation
				// succeeds.
				dynamic __converted_value = default;
				// Checks that the value converts to EvvavoAudio.SetLoopedOptions. If it does not,
				// the error names this wrapper, the value and the property, and the audio keeps
				// its previous option.
				if (!Validation.ValidateAndConvert((dynamic)value, typeof(EvvavoAudio.SetLoopedOptions), ref __converted_value)) {
					Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, (dynamic)value, "SetLoopedOption"));
					return;
				}
				DebugUtils.ExecuteActionWithTryCatch(() => {
					// The converted value is dynamic, so the conversion to the property's type
					// happens at run time.
					VarwinAudio_0.SetLoopedOption = __converted_value;
				}, VarwinObjectDescriptor.gameObject);
			}
		}
		[IgnoreLogicEditorGetter()]
		[SourceTypeContainer(typeof(float))]
		[Variable("volume [0-1] to", null, null, null, null, null, null, "調整音量", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "볼륨 [0-1]", null, null, null, null, null, null, "громкость [0-1]", null, null, null, null, null, null, null, null, null, null, null)]
		public object Volume
		{
			get{
				return DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.Volume; }, VarwinObjectDescriptor.gameObject);
			}
			set
			{
				dynamic __converted_value = default;
				// Any value that does not convert to float is rejected here; no range check is
				// made in this setter, so a "[0-1]" bound, if enforced, lies in
				// EvvavoAudio.Volume.
				if (!Validation.ValidateAndConvert((dynamic)value, typeof(float), ref __converted_value)) {
					Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, (dynamic)value, "Volume"));
					return;
				}
				DebugUtils.ExecuteActionWithTryCatch(() => {
					VarwinAudio_0.Volume = __converted_value;
				}, VarwinObjectDescriptor.gameObject);
			}
		}
		[IgnoreLogicEditorGetter()]
		[SourceTypeContainer(typeof(float))]
		[Variable("playback speed to", null, null, null, null, null, null, "調整播放速度", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "재생 속도", null, null, null, null, null, null, "скорость воспроизведения", null, null, null, null, null, null, null, null, null, null, null)]
		public object Speed
		{
			get{
				return DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.Speed; }, VarwinObjectDescriptor.gameObject);
			}
			set
			{
				dynamic __converted_value = default;
				// Same validate-then-assign steps as Volume; the value must convert to float.
				if (!Validation.ValidateAndConvert((dynamic)value, typeof(float), ref __converted_value)) {
					Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, (dynamic)value, "Speed"));
					return;
				}
				DebugUtils.ExecuteActionWithTryCatch(() => {
					VarwinAudio_0.Speed = __converted_value;
				}, VarwinObjectDescriptor.gameObject);
			}
		}
		/// <summary>
		/// Read-only: no setter, so tooling sees only a getter; the value is boxed as object, with
		/// double declared as its source type.
		/// </summary>
		[Variable("audio length, s", null, null, null, null, null, null, "音頻長度，s", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "오디오 길이, 초", null, null, null, null, null, null, "длина аудио, с.", null, null, null, null, null, null, null, null, null, null, null)]
		[SourceTypeContainer(typeof(double))]
		public object Length
		{
			get{
				return DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.Length; }, VarwinObjectDescriptor.gameObject);
			}
		}
		[Variable("current time, s", null, null, null, null, null, null, "當前時間，s", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "현재 시간, 초", null, null, null, null, null, null, "текущее время, с.", null, null, null, null, null, null, null, null, null, null, null)]
		[SourceTypeContainer(typeof(double))]
		public object CurrentTime
		{
			get{
				// Read-only like Length; each read asks the audio component again, so the value
				// changes as playback advances.
				return DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.CurrentTime; }, VarwinObjectDescriptor.gameObject);
			}
		}
		#endregion
		
		#region CHECKERS
		[Checker("is playing at the moment", null, null, null, null, null, null, "播放中", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "현재 재생 중입니다", null, null, null, null, null, null, "воспроизводится в данный момент", null, null, null, null, null, null, null, null, null, null, null)]
		[CheckerGroup("IsPlayingStatusOptions")]		
		public bool IsPlaying()
		{
			// The object returned by the DebugUtils helper is unboxed to bool by this cast.
			return (bool) DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.IsPlaying(); }, VarwinObjectDescriptor.gameObject);
		}
		[Checker("is paused at the moment", null, null, null, null, null, null, "暫停中", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "현재 일시 정지되었습니다", null, null, null, null, null, null, "на паузе в данный момент", null, null, null, null, null, null, null, null, null, null, null)]
		[CheckerGroup("IsPlayingStatusOptions")]		
		public bool IsPaused()
		{
			return (bool) DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.IsPaused(); }, VarwinObjectDescriptor.gameObject);
		}
		[Checker("is stopped at the moment", null, null, null, null, null, null, "停止中", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "현재 멈춰 있습니다", null, null, null, null, null, null, "остановлено в данный момент", null, null, null, null, null, null, null, null, null, null, null)]
		[CheckerGroup("IsPlayingStatusOptions")]		
		public bool IsStopped()
		{
			return (bool) DebugUtils.ExecuteFunctionWithTryCatch(() => { return VarwinAudio_0.IsStopped(); }, VarwinObjectDescriptor.gameObject);
		}
		#endregion
		
		#region ACTIONS
		[Action("play", null, null, null, null, null, null, "播放", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "재생", null, null, null, null, null, null, "воспроизвести", null, null, null, null, null, null, null, null, null, null, null)]
		[ActionGroup("PlayControlOptions")]		public void Play()
		{
			DebugUtils.ExecuteActionWithTryCatch(() => { VarwinAudio_0.Play(); }, VarwinObjectDescriptor.gameObject);
		}
		[Action("stop", null, null, null, null, null, null, "停止", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "멈춤", null, null, null, null, null, null, "остановить", null, null, null, null, null, null, null, null, null, null, null)]
		[ActionGroup("PlayControlOptions")]		public void Stop()
		{
			DebugUtils.ExecuteActionWithTryCatch(() => { VarwinAudio_0.Stop(); }, VarwinObjectDescriptor.gameObject);
		}
		[Action("pause", null, null, null, null, null, null, "暫停", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "일시 정지", null, null, null, null, null, null, "поставить на паузу", null, null, null, null, null, null, null, null, null, null, null)]
		[ActionGroup("PlayControlOptions")]		public void Pause()
		{
			DebugUtils.ExecuteActionWithTryCatch(() => { VarwinAudio_0.Pause(); }, VarwinObjectDescriptor.gameObject);
		}
		[ArgsFormat("{%} s", null, null, null, null, null, null, "{%} s", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "{%} s", null, null, null, null, null, null, "{%} с.", null, null, null, null, null, null, null, null, null, null, null)]
		[Action("play from", null, null, null, null, null, null, "從…播放", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "에서 재생", null, null, null, null, null, null, "перемотать на время", null, null, null, null, null, null, null, null, null, null, null)]
		public void Seek([SourceTypeContainer(typeof(float))]object position)
		{
			// Seek validates its argument the same way the setters do, but reports the failure
			// with GetMethodValidateError and argument index 0.
			dynamic __converted_position = default;
			if (!Validation.ValidateAndConvert((dynamic)position, typeof(float), ref __converted_position)) {
				Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, (dynamic)position, "Seek", 0));
				return;
			}
			DebugUtils.ExecuteActionWithTryCatch(() => {
				// The explicit float cast fixes which Seek overload is called, since the converted
				// value is dynamic.
				VarwinAudio_0.Seek((float)__converted_position);
			}, VarwinObjectDescriptor.gameObject);
		}
		#endregion
		
		#region EVENTS
		[LogicEvent("playback was ended", null, null, null, null, null, null, "重播已結束", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "재생이 종료되었습니다", null, null, null, null, null, null, "воспроизведение завершено", null, null, null, null, null, null, null, null, null, null, null)]
		[EventCustomSender("Audio Source", null, null, null, null, null, null, "重播已結束", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Источник звука", null, null, null, null, null, null, null, null, null, null, null)]
		public event Action OnComplete;

	
		public void OnCompleteInvoke()
		{
			// Does nothing when no handler is attached, because of the null-conditional invoke.
			OnComplete?.Invoke();
		}
		#endregion
	}
}
