namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    /// <summary>
    /// Design of the buttons, held as the main text's is.
    /// </summary>
    public class ButtonsSettings : TextSettings
    {
    }
}
