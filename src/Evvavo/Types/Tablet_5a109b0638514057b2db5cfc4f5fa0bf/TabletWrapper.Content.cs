/*
 * Exposes an "Add button" action whose three loosely typed arguments are checked and converted,
 * then forwarded to ContentBehaviour_0.AddButtonBlock. Arguments are converted in order, and the
 * first one that fails logs an error and returns, so the block is added only when all three
 * convert. The call runs through DebugUtils.ExecuteActionWithTryCatch, with the descriptor's game
 * object passed alongside.
 */
using System.Runtime.CompilerServices;
using Evvavo;
using Evvavo.Public;
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    public partial class TabletWrapper : Wrapper
    {
        /// <summary>
        /// Each attribute pairs English and Russian text, and each format string has three {%}
        /// slots, one per parameter.
        /// </summary>
        [ArgsFormat("with name {%} and caption {%} size {%}", "с именем {%} текстом {%} и {%} размером")]
        [Action("Add button", "Добавить кнопку")]
        public void ContentBehaviour_0_AddButtonBlock([SourceTypeContainer(typeof(string))]object id, [SourceTypeContainer(typeof(string))]object text, [UseValueList("SizeType"), SourceTypeContainer(typeof(Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType))]object sizeType)
        {
            object __converted_id;
            // Arguments arrive as object, and only the converted value reaches the call below.
            if(!Validation.ValidateAndConvert(id, typeof(string), out __converted_id)) {
                // The final argument is the zero-based parameter index (0 for id, 1 for text, 2
                // for sizeType), so the log names the failing argument; later arguments go
                // unchecked.
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this,id,"ContentBehaviour_0_AddButtonBlock",0));
                return;
            }

            object __converted_text;
            if(!Validation.ValidateAndConvert(text, typeof(string), out __converted_text)) {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this,text,"ContentBehaviour_0_AddButtonBlock",1));
                return;
            }

            object __converted_sizeType;
            // sizeType must convert to the SizeType enum, matching the "SizeType" value list on
            // its parameter.
            if(!Validation.ValidateAndConvert(sizeType, typeof(Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType), out __converted_sizeType)) {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this,sizeType,"ContentBehaviour_0_AddButtonBlock",2));
                return;
            }

            // The casts inside hold because each value passed its conversion above.
            DebugUtils.ExecuteActionWithTryCatch(() => {
                ContentBehaviour_0.AddButtonBlock((string)__converted_id, (string)__converted_text, (Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType)__converted_sizeType);
            }, VarwinObjectDescriptor.gameObject);
        }
    }
}
