/*
 * Event data carrying the DWFObject that has just become active; only the constructor sets it.
 */
using System;
using BIMReaderCommon;

namespace BIMReader
{
    public class ActiveDwfObjectChangedEventArg : EventArgs
    {
        public ActiveDwfObjectChangedEventArg(DWFObject activeDwfObject)
        {
            ActiveDwfObject = activeDwfObject;
        }

        public DWFObject ActiveDwfObject { get; private set; }
    }
}
