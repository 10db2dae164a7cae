namespace BIMReaderCommon
{
    /// <summary>
    /// The mark the model tree draws beside an object. A merge marks objects added, removed or
    /// modified, which share the values (and icons) of the plus, the cross and the pen.
    /// </summary>
    public enum DwfState
    {
        normal = 0,
        isHidden = 1,
        modified = 2,
        hasModifiedProperty = 3,
        hasModifiedChildren = 4,
        Added = modified,
        Removed = isHidden,
        Modified = hasModifiedProperty
    }
}
