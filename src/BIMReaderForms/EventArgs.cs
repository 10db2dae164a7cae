using System;

namespace BIMReaderForms
{
    /// <summary>
    /// Generic event arguments supporting an arbitrary datatype
    /// </summary>
    /// <typeparam name="T">The class of the data to contain in the event arguments</typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Constructor giving the data object to contain
        /// </summary>
        /// <param name="dataObject">The object of data to contain</param>
        public EventArgs(T dataObject)
        {
            // Set only here; the private setter keeps the value fixed for handlers.
            this.DataObject = dataObject;
        }

        /// <summary>
        /// The data object in question
        /// </summary>
        public T DataObject { get; private set; }
    }
}
