using System;
using System.Dynamic;
using System.Linq.Expressions;

namespace BIMReaderForms
{
    /// <summary>
    /// Class that can extend event handling defaulting null checks
    /// </summary>
    static public class EventHandlerExtensions
    {
        /// <summary>
        /// Raises an event with the default <see cref="EventArgs"/>
        /// </summary>
        /// <param name="eventHandler">The event handler we are raising</param>
        /// <param name="sender">The sender</param>
        /// <param name="eventArgs">The default guaranteed non null <see cref="EventArgs"/></param>
        static public void Raise(this EventHandler eventHandler,
                                                    object sender,
                                                    EventArgs eventArgs)
        {
            // The parameter is already a copy of the delegate, so a handler removed on another
            // thread after the null check is still not null when it is called.
            if (eventHandler != null)
            {
                eventHandler(sender, eventArgs);
            }
        }

        /// <summary>
        /// Raises an event that uses TEventArgs
        /// </summary>
        /// <typeparam name="T">The type of the EventArgs</typeparam>
        /// <param name="eventHandler">The event being raised</param>
        /// <param name="sender">The sender raising the event</param>
        /// <param name="eventArgs">The TEventArgs the event handle will receive</param>
        static public void Raise<T>(this EventHandler<T> eventHandler,
                                    object sender,
                                    T eventArgs) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, eventArgs);
            }
        }

        /// <summary>
        /// Raises an event by just supplying the property name
        /// </summary>
        /// <param name="handler">The event handler to raise</param>
        /// <param name="sender">The object raising the event</param>
        /// <param name="propertyName">The name of the property that raises the event</param>
        static public void Raise(this System.ComponentModel.PropertyChangedEventHandler handler,
                                 object sender,
                                 string propertyName)
        {
            // With no subscribers, nothing is raised and no event arguments are created.
            if (handler != null)
            {
                handler(sender, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
