/*
 * Wraps an attached message panel component so a visual logic editor can work with it through
 * loosely typed properties, checkers, actions and events. The constructor first finds the inner
 * AttachedMessage component and a set of named UI components on the given GameObject. It then
 * subscribes to the inner component's three events and stores the alignment enum values under
 * string keys. Each editor-facing member validates and converts its object arguments, then
 * forwards the call to AttachedMessage_0 inside a DebugUtils try-catch helper tied to the
 * descriptor's GameObject. Failed validation logs an error and skips the call, and events from the
 * inner component are re-raised through the wrapper's own events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Public;
using UnityEngine.UI;
using Evvavo;
using Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0;
using TMPro;
using UnityEngine;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    /// <summary>
    /// The GameObject goes to the Wrapper base constructor, which runs before any field here is
    /// assigned. All state lives in readonly fields set once in the constructor, plus three events.
    /// </summary>
    public class AttachedMessageWrapper : Wrapper
    {
        /// <summary>
        /// Every lookup below goes through this descriptor. It must be present on the GameObject,
        /// because the constructor dereferences it with no null check.
        /// </summary>
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        /// <summary>
        /// Each component field from here down is found by matching its own field name against an
        /// entry Name in the descriptor's Components list. A field stays null when no entry has
        /// that name.
        /// </summary>
        public readonly CanvasScaler CanvasScaler_0;
        public readonly GraphicRaycaster GraphicRaycaster_0;
        public readonly ContentSizeFitter ContentSizeFitter_0;
        public readonly HorizontalLayoutGroup HorizontalLayoutGroup_0;
        public readonly VerticalLayoutGroup VerticalLayoutGroup_0;
        public readonly ContentSizeFitter ContentSizeFitter_1;
        public readonly AspectRatioFitter AspectRatioFitter_0;
        public readonly Image Image_0;
        /// <summary>
        /// Every property, checker and action below forwards to this component, and its three
        /// events are re-raised at the end of the class.
        /// </summary>
        public readonly AttachedMessage AttachedMessage_0;
        public readonly ButtonsSettings ButtonsSettings_0;
        public readonly PanelAnimator PanelAnimator_0;
        public readonly PanelPivot PanelPivot_0;
        public readonly PanelRounding PanelRounding_0;
        public readonly PanelRounding PanelRounding_1;
        public readonly TextSettings TextSettings_0;
        public readonly VerticalLayoutGroup VerticalLayoutGroup_1;
        public readonly Image Image_1;
        public readonly ImagePanel ImagePanel_0;
        public readonly VerticalLayoutGroup VerticalLayoutGroup_2;
        public readonly Image Image_2;
        public readonly CanvasScaler CanvasScaler_1;
        public readonly GraphicRaycaster GraphicRaycaster_1;
        public readonly ContentSizeFitter ContentSizeFitter_2;
        public readonly VerticalLayoutGroup VerticalLayoutGroup_3;
        /// <summary>
        /// Here the field name differs from its type name, and the lookup key is the field name,
        /// MainText_0, not the type name.
        /// </summary>
        public readonly MainTextPanel MainText_0;
        public readonly TextMeshProUGUI TextMeshProUGUI_0;
        public readonly LocalizedTMPText LocalizedTMPText_0;
        public readonly ButtonsLists ButtonsLists_0;
        
        /// <summary>
        /// The order of steps matters. The descriptor is read first because every other lookup uses
        /// it, and AttachedMessage_0 is assigned before the event subscriptions that dereference
        /// it.
        /// </summary>
        public AttachedMessageWrapper(GameObject gameObject) : base(gameObject)
        {
            // GetComponent returns null when the descriptor is missing, and the next line then
            // throws a NullReferenceException.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true makes GetComponentInChildren search inactive children as well. The
            // explicit cast throws InvalidCastException if the first match is not an
            // AttachedMessage. A null result leaves the field null, and the subscriptions below
            // then throw.
            AttachedMessage_0 = (AttachedMessage)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // FirstOrDefault takes the first entry whose Name matches, so a duplicate name
            // resolves to the earliest entry. With no match, ?.Component yields null and the cast
            // of null gives null. An entry holding a different component type makes the cast throw
            // instead.
            CanvasScaler_0 = (CanvasScaler)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "CanvasScaler_0")?.Component;
            GraphicRaycaster_0 = (GraphicRaycaster)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "GraphicRaycaster_0")?.Component;
            ContentSizeFitter_0 = (ContentSizeFitter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ContentSizeFitter_0")?.Component;
            HorizontalLayoutGroup_0 = (HorizontalLayoutGroup)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "HorizontalLayoutGroup_0")?.Component;
            VerticalLayoutGroup_0 = (VerticalLayoutGroup)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "VerticalLayoutGroup_0")?.Component;
            ContentSizeFitter_1 = (ContentSizeFitter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ContentSizeFitter_1")?.Component;
            AspectRatioFitter_0 = (AspectRatioFitter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "AspectRatioFitter_0")?.Component;
            Image_0 = (Image)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_0")?.Component;
            ButtonsSettings_0 = (ButtonsSettings)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ButtonsSettings_0")?.Component;
            PanelAnimator_0 = (PanelAnimator)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "PanelAnimator_0")?.Component;
            PanelPivot_0 = (PanelPivot)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "PanelPivot_0")?.Component;
            PanelRounding_0 = (PanelRounding)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "PanelRounding_0")?.Component;
            PanelRounding_1 = (PanelRounding)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "PanelRounding_1")?.Component;
            TextSettings_0 = (TextSettings)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "TextSettings_0")?.Component;
            VerticalLayoutGroup_1 = (VerticalLayoutGroup)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "VerticalLayoutGroup_1")?.Component;
            Image_1 = (Image)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_1")?.Component;
            ImagePanel_0 = (ImagePanel)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ImagePanel_0")?.Component;
            VerticalLayoutGroup_2 = (VerticalLayoutGroup)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "VerticalLayoutGroup_2")?.Component;
            Image_2 = (Image)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_2")?.Component;
            CanvasScaler_1 = (CanvasScaler)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "CanvasScaler_1")?.Component;
            GraphicRaycaster_1 = (GraphicRaycaster)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "GraphicRaycaster_1")?.Component;
            ContentSizeFitter_2 = (ContentSizeFitter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ContentSizeFitter_2")?.Component;
            VerticalLayoutGroup_3 = (VerticalLayoutGroup)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "VerticalLayoutGroup_3")?.Component;
            // Same lookup as the rest; a missing MainText_0 entry leaves this field null without
            // any error.
            MainText_0 = (MainTextPanel)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "MainText_0")?.Component;
            TextMeshProUGUI_0 = (TextMeshProUGUI)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "TextMeshProUGUI_0")?.Component;
            LocalizedTMPText_0 = (LocalizedTMPText)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LocalizedTMPText_0")?.Component;
            ButtonsLists_0 = (ButtonsLists)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ButtonsLists_0")?.Component;
            
            // Connects the inner component's events to the public relay methods below. Each
            // handler is an instance method, so each subscription keeps a reference to this
            // wrapper for as long as the inner component holds it.
            AttachedMessage_0.ButtonClicked += ButtonClickedInvoke;
            AttachedMessage_0.PanelOpened += PanelOpenedInvoke;
            AttachedMessage_0.PanelClosed += PanelClosedInvoke;
            
            // Stores each alignment enum member in DynamicValueDictionary under a dotted string
            // key ending in its enum type and member name. That makes six entries, three per enum,
            // and they are written again every time a wrapper is constructed.
            DynamicValueDictionary.Set("Varwin.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0.HorizontalAlignment.Left", HorizontalAlignment.Left);
            DynamicValueDictionary.Set("Varwin.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0.HorizontalAlignment.Center", HorizontalAlignment.Center);
            DynamicValueDictionary.Set("Varwin.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0.HorizontalAlignment.Right", HorizontalAlignment.Right);
            DynamicValueDictionary.Set("Varwin.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0.VerticalAlignment.Top", VerticalAlignment.Top);
            DynamicValueDictionary.Set("Varwin.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0.VerticalAlignment.Center", VerticalAlignment.Center);
            DynamicValueDictionary.Set("Varwin.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0.VerticalAlignment.Bottom", VerticalAlignment.Bottom);
        }
        

        /// <summary>
        /// A read-write float exposed as object. The getter returns the inner float boxed, and the
        /// setter accepts whatever Validation can convert to float.
        /// </summary>
        [Variable("Distance to player (m)", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Расстояние до игрока (м)", null, null, null, null, null, null, null, null, null, null, null)]
        [IgnoreLogicEditorGetter]
        [SourceTypeContainer(typeof(float))]
        public object DistanceToPlayer
        {
            // The read goes through ExecuteFunctionWithTryCatch with the descriptor's GameObject,
            // and the result comes back as object although the inner value is a float.
            get => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.DistanceToPlayer, VarwinObjectDescriptor.gameObject);
            set
            {
                // Every settable property here follows the same setter pattern. ValidateAndConvert
                // reports success through its bool result and hands back the converted value
                // through the ref argument, which starts as null.
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(float), ref __converted_value))
                {
                    // Only the converted value is cast and assigned, never the raw argument. The
                    // early return keeps the error log below for the failure path alone. For
                    // example, a value that validation converts to 2.5 sets the inner
                    // DistanceToPlayer to 2.5f.
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.DistanceToPlayer = (float)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                // Runs only when conversion fails, and the inner value stays unchanged. The
                // message is built from this wrapper, the rejected value and the property name.
                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "DistanceToPlayer"));
            }
        }
        /// <summary>
        /// Write-only, because there is no getter: the alignment can be set through the wrapper but
        /// not read back. The value must convert to the HorizontalAlignment enum.
        /// </summary>
        [Variable("Panel horizontal alignment", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Горизонтальное выравнивание панели", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(HorizontalAlignment))]
        public object BlocklyHorizontalAlignment
        {
            set
            {
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(HorizontalAlignment), ref __converted_value))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.BlocklyHorizontalAlignment = (HorizontalAlignment)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "BlocklyHorizontalAlignment"));
            }
        }
        /// <summary>
        /// Same write-only pattern as the horizontal alignment, with VerticalAlignment as the
        /// target type. The constructor's registered keys cover Top, Center and Bottom.
        /// </summary>
        [Variable("Panel vertical alignment", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Вертикальное выравнивание панели", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(VerticalAlignment))]
        public object BlocklyVerticalAlignment
        {
            set
            {
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(VerticalAlignment), ref __converted_value))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.BlocklyVerticalAlignment = (VerticalAlignment)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "BlocklyVerticalAlignment"));
            }
        }
        /// <summary>
        /// OffsetX shares the Offset group with OffsetY and uses the same read-write float pattern
        /// as DistanceToPlayer. Its label gives the unit in metres.
        /// </summary>
        [VariableGroup("Offset")]
        [Variable("Panel X offset (м)", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Сдвиг панели по оси X (м)", null, null, null, null, null, null, null, null, null, null, null)]
        [IgnoreLogicEditorGetter]
        [SourceTypeContainer(typeof(float))]
        public object OffsetX
        {
            get => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.OffsetX, VarwinObjectDescriptor.gameObject);
            set
            {
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(float), ref __converted_value))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.OffsetX = (float)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "OffsetX"));
            }
        }
        /// <summary>
        /// Mirrors OffsetX for the Y axis and forwards to AttachedMessage_0.OffsetY.
        /// </summary>
        [VariableGroup("Offset")]
        [Variable("Panel Y offset (м)", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Сдвиг панели по оси Y (м)", null, null, null, null, null, null, null, null, null, null, null)]
        [IgnoreLogicEditorGetter]
        [SourceTypeContainer(typeof(float))]
        public object OffsetY
        {
            get => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.OffsetY, VarwinObjectDescriptor.gameObject);
            set
            {
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(float), ref __converted_value))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.OffsetY = (float)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "OffsetY"));
            }
        }
        /// <summary>
        /// Write-only float. The label states a 0 to 100 percent range, but this setter passes any
        /// converted float, such as 150, through unchanged, leaving any range handling to the inner
        /// property.
        /// </summary>
        [Variable("Panel transparency (0..100%)", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Прозрачность панели (0..100%)", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(float))]
        public object BlocklyTransparency
        {
            set
            {
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(float), ref __converted_value))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.BlocklyTransparency = (float)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "BlocklyTransparency"));
            }
        }
        /// <summary>
        /// Write-only string. The converted string replaces the inner BlocklyText, and a value that
        /// fails conversion leaves the text as it was.
        /// </summary>
        [Variable("Text", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Текст", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(string))]
        public object BlocklyText
        {
            set
            {
                object __converted_value = null;
                if (Validation.ValidateAndConvert(value, typeof(string), ref __converted_value))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.BlocklyText = (string)__converted_value, VarwinObjectDescriptor.gameObject);
                    return;
                }

                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "BlocklyText"));
            }
        }
        /// <summary>
        /// The four checkers share one group, and each returns the inner component's bool answer
        /// unchanged through the same try-catch helper. They take no arguments, so there is no
        /// validation step.
        /// </summary>
        [CheckerGroup("panelAnimationCheckers")]
        [Checker("panel is opening", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "панель в процессе открытия", null, null, null, null, null, null, null, null, null, null, null)]
        public bool IsPanelOpening() => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.IsPanelOpening(), VarwinObjectDescriptor.gameObject);
        [CheckerGroup("panelAnimationCheckers")]
        [Checker("panel is closing", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "панель в процессе закрытия", null, null, null, null, null, null, null, null, null, null, null)]
        public bool IsPanelClosing() => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.IsPanelClosing(), VarwinObjectDescriptor.gameObject);
        [CheckerGroup("panelAnimationCheckers")]
        [Checker("panel is closed", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "панель закрыта", null, null, null, null, null, null, null, null, null, null, null)]
        public bool IsPanelClosed() => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.IsPanelClosed(), VarwinObjectDescriptor.gameObject);
        [CheckerGroup("panelAnimationCheckers")]
        [Checker("panel is opened", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "панель открыта", null, null, null, null, null, null, null, null, null, null, null)]
        public bool IsPanelOpened() => DebugUtils.ExecuteFunctionWithTryCatch(() => AttachedMessage_0.IsPanelOpened(), VarwinObjectDescriptor.gameObject);
        /// <summary>
        /// Show and hide take no arguments, so they forward directly with nothing to validate.
        /// </summary>
        [ActionGroup("ImageVisibility")]
        [ActionAttribute("Show image", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Показать изображение панели", null, null, null, null, null, null, null, null, null, null, null)]
        public void ShowImage() => DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.ShowImage(), VarwinObjectDescriptor.gameObject);
        [ActionGroup("ImageVisibility")]
        [ActionAttribute("Hide image", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Скрыть изображение панели", null, null, null, null, null, null, null, null, null, null, null)]
        public void HideImage() => DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.HideImage(), VarwinObjectDescriptor.gameObject);
        /// <summary>
        /// A single-argument action whose ArgsFormat placeholder receives the text. The argument
        /// must convert to string, and the 0 passed to the error helper is that parameter's index.
        /// </summary>
        [ArgsFormat("with text {%}", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "с текстом {%}", null, null, null, null, null, null, null, null, null, null, null)]
        [ActionAttribute("Add button", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Добавить кнопку", null, null, null, null, null, null, null, null, null, null, null)]
        public void AddButton([SourceTypeContainer(typeof(string))]object text)
        {
            object __converted_text = null;
            // The pattern is the same as the property setters, except that a failure goes to
            // GetMethodValidateError, which also receives the parameter index.
            if (Validation.ValidateAndConvert(text, typeof(string), ref __converted_text))
            {
                DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.AddButton((string)__converted_text), VarwinObjectDescriptor.gameObject);
                return;
            }

            Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, text, "AddButton", 0));
        }
        /// <summary>
        /// Validates both arguments in declaration order and returns at the first failure. A bad
        /// text therefore logs one error for parameter 0 and the position is never checked. The
        /// inner call runs only when both arguments convert.
        /// </summary>
        [ArgsFormat("with text {%} on position {%}", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "с текстом {%} на позицию №{%}", null, null, null, null, null, null, null, null, null, null, null)]
        [ActionAttribute("Add button", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Добавить кнопку", null, null, null, null, null, null, null, null, null, null, null)]
        public void AddButtonOnPosition([SourceTypeContainer(typeof(string))]object text, [SourceTypeContainer(typeof(int))]object position)
        {
            object __converted_text = null;
            object __converted_position = null;
            if (!Validation.ValidateAndConvert(text, typeof(string), ref __converted_text))
            {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, text, "AddButtonOnPosition", 0));
                return;
            }
            
            // The position is checked only after the text has passed, and a failure here is
            // reported as parameter 1.
            if (!Validation.ValidateAndConvert(position, typeof(int), ref __converted_position))
            {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, position, "AddButtonOnPosition", 1));
                return;
            }

            // Both converted values are cast here. For example, text "OK" and position 2 become
            // AddButtonOnPosition("OK", 2) on the inner component.
            DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.AddButtonOnPosition((string)__converted_text, (int)__converted_position), VarwinObjectDescriptor.gameObject);
        }
        /// <summary>
        /// The position must convert to int. Bounds on the position are not checked in this
        /// wrapper.
        /// </summary>
        [ArgsFormat("from position #{%}", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "с позиции №{%}", null, null, null, null, null, null, null, null, null, null, null)]
        [ActionAttribute("Remove button", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Удалить кнопку", null, null, null, null, null, null, null, null, null, null, null)]
        public void RemoveButton([SourceTypeContainer(typeof(int))]object position)
        {
            object __converted_position = null;
            if (Validation.ValidateAndConvert(position, typeof(int), ref __converted_position))
            {
                // The validated position goes through Convert.ToInt32 rather than a direct cast
                // before reaching the inner RemoveButton.
                DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.RemoveButton(Convert.ToInt32(__converted_position)), VarwinObjectDescriptor.gameObject);
                return;
            }

            Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, position, "RemoveButton", 0));
        }
        /// <summary>
        /// Removes every button through the inner component, with no arguments to validate.
        /// </summary>
        [ActionAttribute("Remove all buttons", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Удалить все кнопки", null, null, null, null, null, null, null, null, null, null, null)]
        public void ClearButtons() => DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.ClearButtons(), VarwinObjectDescriptor.gameObject);
        /// <summary>
        /// Shows and hides immediately, unlike the animated pair below that take a duration.
        /// </summary>
        [ActionGroup("panelControlling")]
        [ActionAttribute("Show panel", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Отобразить панель", null, null, null, null, null, null, null, null, null, null, null)]
        public void OpenPanel() => DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.OpenPanel(), VarwinObjectDescriptor.gameObject);
        [ActionGroup("panelControlling")]
        [ActionAttribute("Hide panel", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Скрыть панель", null, null, null, null, null, null, null, null, null, null, null)]
        public void ClosePanel() => DebugUtils.ExecuteActionWithTryCatch(() => AttachedMessage_0.ClosePanel(), VarwinObjectDescriptor.gameObject);
        /// <summary>
        /// This is an iterator, so its body runs only when the returned enumerator is advanced.
        /// Validation and error logging therefore happen when a coroutine runner first steps it,
        /// not when the method is called.
        /// </summary>
        [ActionGroup("panelAnimatedControlling")]
        [ArgsFormat("{%}s with animation", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "{%}с", null, null, null, null, null, null, null, null, null, null, null)]
        [ActionAttribute("Show panel in", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Отобразить панель с анимацией длительностью", null, null, null, null, null, null, null, null, null, null, null)]
        public IEnumerator OpenPanelWithAnimation([SourceTypeContainer(typeof(float))]object time)
        {
            object __converted_time = null;
            if (!Validation.ValidateAndConvert(time, typeof(float), ref __converted_time))
            {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, time, "OpenPanelWithAnimation", 0));
                // yield break ends the enumerator at once on a duration that fails conversion, so
                // no animation starts.
                yield break;
            }
        
            // The inner coroutine is created with Convert.ToSingle of the validated duration and
            // handed to StartCoroutineWithTryCatch. This enumerator yields whatever that helper
            // returns as its single step.
            yield return DebugUtils.StartCoroutineWithTryCatch(AttachedMessage_0.OpenPanelWithAnimation(Convert.ToSingle(__converted_time)), VarwinObjectDescriptor.gameObject);
        }
        /// <summary>
        /// Mirrors OpenPanelWithAnimation for closing, with the same deferred validation and single
        /// yielded step.
        /// </summary>
        [ActionGroup("panelAnimatedControlling")]
        [ArgsFormat("{%}s with animation", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "{%}с", null, null, null, null, null, null, null, null, null, null, null)]
        [ActionAttribute("Hide panel in", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Скрыть панель с анимацией длительностью", null, null, null, null, null, null, null, null, null, null, null)]
        public IEnumerator ClosePanelWithAnimation([SourceTypeContainer(typeof(float))]object time)
        {
            object __converted_time = null;
            if (!Validation.ValidateAndConvert(time, typeof(float), ref __converted_time))
            {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, time, "ClosePanelWithAnimation", 0));
                yield break;
            }
        
            yield return DebugUtils.StartCoroutineWithTryCatch(AttachedMessage_0.ClosePanelWithAnimation(Convert.ToSingle(__converted_time)), VarwinObjectDescriptor.gameObject);
        }
        /// <summary>
        /// Re-raised from the inner ButtonClicked through the constructor's subscription. The
        /// ArgsFormat placeholder shows the button number that handlers receive.
        /// </summary>
        [ArgsFormat("#{%}", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "№{%}", null, null, null, null, null, null, null, null, null, null, null)]
        [LogicEvent("Button clicked", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Нажата кнопка", null, null, null, null, null, null, null, null, null, null, null)]
        public event AttachedMessage.ButtonEvent ButtonClicked;

        /// <summary>
        /// Public so the constructor can subscribe it, which also lets outside code raise
        /// ButtonClicked directly. The index passes through unchanged, so handlers get exactly the
        /// number the inner component reports.
        /// </summary>
        public void ButtonClickedInvoke(int index)
        {
            // The null-conditional invoke does nothing when no handler has subscribed.
            ButtonClicked?.Invoke(index);
        }
        /// <summary>
        /// Same relay pattern with no arguments: the inner PanelOpened fires this wrapper's
        /// PanelOpened.
        /// </summary>
        [EventGroup("panelAnimatedEvents")]
        [LogicEvent("Panel opened", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Панель открыта", null, null, null, null, null, null, null, null, null, null, null)]
        public event AttachedMessage.PanelEvent PanelOpened;

        public void PanelOpenedInvoke()
        {
            PanelOpened?.Invoke();
        }
        /// <summary>
        /// Relay for the inner PanelClosed, in the same event group as PanelOpened.
        /// </summary>
        [EventGroup("panelAnimatedEvents")]
        [LogicEvent("Panel closed", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Панель закрыта", null, null, null, null, null, null, null, null, null, null, null)]
        public event AttachedMessage.PanelEvent PanelClosed;

        /// <summary>
        /// Like the other relays, this runs whenever the inner component raises PanelClosed, and it
        /// can also be called directly.
        /// </summary>
        public void PanelClosedInvoke()
        {
            PanelClosed?.Invoke();
        }
    }
}
