using System;
using BIMReader;

namespace BIMReaderForms
{
    /// <summary>
    /// Announces the model object that became active.
    /// </summary>
    public interface IDWFSelectionChanged
    {
        event EventHandler<ActiveDwfObjectChangedEventArg> ActiveDwfObjectChanged;
    }
}
