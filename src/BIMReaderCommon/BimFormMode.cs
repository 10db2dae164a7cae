namespace BIMReaderCommon
{
    /// <summary>
    /// How the reader was started: on its own, inside a host program, or by a host that imports
    /// the model over a named pipe.
    /// </summary>
    public enum BimFormMode
    {
        Standard = 0,
        Integrated = 1,
        IntegratedForImport = 2
    }
}
