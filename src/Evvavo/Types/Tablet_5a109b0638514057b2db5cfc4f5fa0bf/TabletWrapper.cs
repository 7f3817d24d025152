/*
 * Binds a wrapper to one scene object. It reads the VarwinObjectDescriptor on that object, takes
 * the first VarwinObject found under it as the Tablet, then fills each typed field by looking up a
 * named entry in the descriptor's Components list and casting that entry's component. Only after
 * every lookup has run does it subscribe the wrapper's handlers to the timer-finished and
 * content-click events. Finally it registers two SizeType enum values in DynamicValueDictionary
 * under fixed text keys. All of this happens once, inside the constructor, so the fields are ready
 * before any other member of the wrapper uses them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using TMPro;
using Evvavo.Core.UI.VarwinCanvas;

using Evvavo;
using Evvavo.Public;

using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    public partial class TabletWrapper : Wrapper
    {
        /// <summary>
        /// The base constructor receives the same game object and runs before this body, so
        /// anything it sets up is already in place when the lookups below begin.
        /// </summary>
        public TabletWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on this same game object, not on a child, because every
            // later lookup, including the Tablet search, reads through this one reference.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true makes the search include inactive children as well as the descriptor's
            // own object, and the first match in Unity's search order is taken. If no VarwinObject
            // exists, the cast of null leaves Tablet_0 null. If the match is some other
            // VarwinObject subtype, the explicit cast throws and construction stops.
            Tablet_0 = (Tablet)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // Every lookup follows this pattern. FirstOrDefault returns the first entry whose Name
            // equals the text exactly, with case counting. If no entry has that name, the ?.
            // yields null, the cast of null succeeds and the field stays null. If an entry has the
            // name but holds a component of another type, the cast throws InvalidCastException and
            // the rest of the constructor never runs. When two entries share a name, only the
            // earlier one is used.
            Image_0 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_0")?.Component);
            Image_1 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_1")?.Component);
            // Each line scans the Components list from the start again. Reordering these lines
            // therefore changes nothing about which component a field gets, only the order of the
            // scans.
            CanvasScaler_0 = (CanvasScaler)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "CanvasScaler_0")?.Component);
            GraphicRaycaster_0 = (GraphicRaycaster)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "GraphicRaycaster_0")?.Component);
            Image_2 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_2")?.Component);
            VerticalLayoutGroup_0 = (VerticalLayoutGroup)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VerticalLayoutGroup_0")?.Component);
            Image_3 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_3")?.Component);
            TextMeshProUGUI_0 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_0")?.Component);
            Image_4 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_4")?.Component);
            BlockGridLayoutGroup_0 = (BlockGridLayoutGroup)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "BlockGridLayoutGroup_0")?.Component);
            // The numbers in the names follow no sequence here, for example Image_4 is followed by
            // Image_9. A field is matched to its component only by the exact name string, never by
            // position.
            Image_9 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_9")?.Component);
            Button_4 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_4")?.Component);
            TextMeshProUGUI_5 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_5")?.Component);
            TextMeshProUGUI_6 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_6")?.Component);
            Image_12 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_12")?.Component);
            Mask_0 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_0")?.Component);
            VarwinButton_0 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_0")?.Component);
            Image_17 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_17")?.Component);
            HorizontalLayoutGroup_0 = (HorizontalLayoutGroup)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "HorizontalLayoutGroup_0")?.Component);
            Image_18 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_18")?.Component);
            Button_11 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_11")?.Component);
            Image_19 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_19")?.Component);
            TextMeshProUGUI_12 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_12")?.Component);
            Image_20 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_20")?.Component);
            Button_12 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_12")?.Component);
            Image_21 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_21")?.Component);
            TextMeshProUGUI_13 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_13")?.Component);
            Image_22 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_22")?.Component);
            Button_13 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_13")?.Component);
            Image_23 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_23")?.Component);
            TextMeshProUGUI_14 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_14")?.Component);
            Mask_1 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_1")?.Component);
            Image_24 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_24")?.Component);
            Mask_2 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_2")?.Component);
            Mask_3 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_3")?.Component);
            // GrabSettings_0 is read from the same list as the UI components, so one descriptor
            // covers both layout parts and interaction settings.
            GrabSettings_0 = (GrabSettings)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "GrabSettings_0")?.Component);
            BlockGridLayoutGroup_1 = (BlockGridLayoutGroup)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "BlockGridLayoutGroup_1")?.Component);
            Image_5 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_5")?.Component);
            Mask_4 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_4")?.Component);
            // Page_0, Page_1 and Page_2 are each fetched alongside their own BlockGridLayoutGroup,
            // Image and Mask entries. Each name is resolved independently, and a missing page
            // leaves only its own field null.
            Page_0 = (Page)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Page_0")?.Component);
            BlockGridLayoutGroup_2 = (BlockGridLayoutGroup)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "BlockGridLayoutGroup_2")?.Component);
            Image_6 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_6")?.Component);
            Mask_5 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_5")?.Component);
            Page_1 = (Page)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Page_1")?.Component);
            BlockGridLayoutGroup_3 = (BlockGridLayoutGroup)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "BlockGridLayoutGroup_3")?.Component);
            Image_7 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_7")?.Component);
            Mask_6 = (Mask)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Mask_6")?.Component);
            Page_2 = (Page)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Page_2")?.Component);
            ButtonBlock_0 = (ButtonBlock)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonBlock_0")?.Component);
            TextBlock_0 = (TextBlock)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextBlock_0")?.Component);
            // TimerBehaviour_0 and ContentBehaviour_0 are the two lookups the event subscriptions
            // at the end depend on. Unlike most other fields here, they must not come back null.
            TimerBehaviour_0 = (TimerBehaviour)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TimerBehaviour_0")?.Component);
            ContentBehaviour_0 = (ContentBehaviour)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ContentBehaviour_0")?.Component);
            TestBlockly_0 = (TestBlockly)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TestBlockly_0")?.Component);
            VarwinButton_1 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_1")?.Component);
            VarwinButton_2 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_2")?.Component);
            VarwinButton_3 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_3")?.Component);
            // The ButtonSoundClick entries are stored like the rest. This constructor attaches
            // nothing to them, so whatever they do comes from their own code.
            ButtonSoundClick_0 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_0")?.Component);
            ButtonSoundClick_1 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_1")?.Component);
            ButtonSoundClick_2 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_2")?.Component);
            ButtonSoundClick_3 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_3")?.Component);
            Image_8 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_8")?.Component);
            Button_0 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_0")?.Component);
            VarwinButton_4 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_4")?.Component);
            ButtonBlock_1 = (ButtonBlock)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonBlock_1")?.Component);
            ButtonSoundClick_4 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_4")?.Component);
            TextMeshProUGUI_1 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_1")?.Component);
            DefaultHighlighter_0 = (DefaultHighlighter)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "DefaultHighlighter_0")?.Component);
            Image_10 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_10")?.Component);
            Button_1 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_1")?.Component);
            VarwinButton_5 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_5")?.Component);
            ButtonBlock_2 = (ButtonBlock)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonBlock_2")?.Component);
            ButtonSoundClick_5 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_5")?.Component);
            TextMeshProUGUI_2 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_2")?.Component);
            Image_11 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_11")?.Component);
            Button_2 = (Button)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Button_2")?.Component);
            VarwinButton_6 = (VarwinButton)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "VarwinButton_6")?.Component);
            ButtonBlock_3 = (ButtonBlock)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonBlock_3")?.Component);
            ButtonSoundClick_6 = (ButtonSoundClick)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "ButtonSoundClick_6")?.Component);
            TextMeshProUGUI_3 = (TextMeshProUGUI)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "TextMeshProUGUI_3")?.Component);
            Image_13 = (Image)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "Image_13")?.Component);
            // InteractableObjectBehaviour_0 is the last lookup and gets no subscription in this
            // constructor.
            InteractableObjectBehaviour_0 = (InteractableObjectBehaviour)((VarwinObjectDescriptor.Components).FirstOrDefault(x => x.Name == "InteractableObjectBehaviour_0")?.Component);
            // The subscription has to come after the lookup above has assigned the field. If the
            // descriptor lists no TimerBehaviour_0, the field is null, the += throws
            // NullReferenceException, and the handler and enum registrations below are skipped.
            TimerBehaviour_0.TimerFinished += TimerBehaviour_0_TimerFinishedInvoke;
            // The same precondition applies here. ContentBehaviour_0 must have been found, or this
            // line throws before the DynamicValueDictionary entries are written. Clicks raised by
            // the content behaviour reach the wrapper only through this handler.
            ContentBehaviour_0.OnClick += ContentBehaviour_0_OnClickInvoke;
            // The key is the dotted path of the enum member written out as text, and the value is
            // the member itself. Code that holds only the string can then get the SizeType.Normal
            // value through DynamicValueDictionary.
            DynamicValueDictionary.Set("Varwin.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType.Normal", ContentBehaviour.SizeType.Normal);
            // This is the same registration for SizeType.Wide. It runs every time a TabletWrapper
            // is constructed, using the same fixed key text each time.
            DynamicValueDictionary.Set("Varwin.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType.Wide", ContentBehaviour.SizeType.Wide);
        }
    }
}
