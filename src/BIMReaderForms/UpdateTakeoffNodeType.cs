namespace BIMReaderForms
{
    /// <summary>
    /// Which takeoff setting an edit pushes down to the children.
    /// </summary>
    public enum UpdateTakeoffNodeType
    {
        DisplayAs,
        Rate,
        Markup,
        Units,
        Value
    }
}
