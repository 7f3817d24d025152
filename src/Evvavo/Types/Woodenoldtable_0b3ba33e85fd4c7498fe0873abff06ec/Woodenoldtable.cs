/*
 * Declares an empty VarwinObject subclass for a table, tagged with English and Russian locale
 * strings and a Renderer protection attribute.
 */
using UnityEngine;
using Evvavo.Public;
using Evvavo;
namespace Evvavo.Types.Woodenoldtable_0b3ba33e85fd4c7498fe0873abff06ec
{
    [ProtectComponentAttribute(typeof(Renderer))]
    [LocaleAttribute(SystemLanguage.English, new string[] {"Wooden old table"})]
    [LocaleAttribute(SystemLanguage.Russian, new string[] {"Деревянный старый стол"})]
    public class Woodenoldtable : VarwinObject
    {
    }
}
