using System;
using UnityEngine;
using Varwin.Public;
using Evvavo;
using Varwin.PublicTypes;
using Varwin.WWW;
using Object = UnityEngine.Object;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    public partial class TabletWrapper : Wrapper
    {
    }
}
