using System;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnError"/> event.
    /// </summary>
    /// <remarks>
    /// A <see cref="WebSocket.OnError"/> event occurs when the <see cref="WebSocket"/>
    /// gets an error.
    /// If you would like to get the error message, you should access
    /// the <see cref="ErrorEventArgs.Message"/> property.
    /// </remarks>
    public class ErrorEventArgs : EventArgs
    {
        #region Private Fields

        private string  _message;

        #endregion

        #region Internal Constructors

        /// <summary>
        /// The message is stored as given with no check, so Message returns exactly what the caller
        /// passed, null included.
        /// </summary>
        internal ErrorEventArgs (string message)
        {
          _message = message;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// <para>
        /// A <see cref="string"/> that represents the error message.
        /// </para>
        /// <para>
        /// This property represents the message of the error.
        /// </para>
        /// </value>
        public string Message {
          get {
            return _message;
          }
        }

        #endregion
    }
}
