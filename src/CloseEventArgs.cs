using System;
using System.Text;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnClose"/> event.
    /// </summary>
    /// <remarks>
    /// A <see cref="WebSocket.OnClose"/> event occurs when the WebSocket connection
    /// has been closed.
    /// </remarks>
    public class CloseEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// Nothing in the constructor sets this, so it stays false until the internal setter of
        /// WasClean assigns it.
        /// </summary>
        private bool    _clean;
        private ushort  _code;
        private string  _reason;

        #endregion

        #region Internal Constructors

        internal CloseEventArgs (PayloadData payload)
        {
          var data = payload.ApplicationData;
          var len = data.Length;

          // A payload of fewer than two bytes has no status code, so 1005 is used in its place.
          // The first two bytes are read big-endian: 0x03 0xE8 gives 1000.
          _code = len > 1
                ? data.SubArray (0, 2).ToUInt16 (ByteOrder.Big)
                : (ushort) 1005;

          // Bytes after the code are the UTF-8 reason. For 0x03 0xE8 'b' 'y' 'e' the reason is
          // "bye". A payload of two bytes or fewer gives an empty string, never null.
          _reason = len > 2
                  ? Encoding.UTF8.GetString (data.SubArray (2, len - 2))
                  : String.Empty;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the status code for the WebSocket connection close.
        /// </summary>
        /// <value>
        /// <para>
        /// A <see cref="ushort"/> that represents the status code for the close.
        /// </para>
        /// <para>
        /// This property represents a status code indicating the reason for
        /// the close.
        /// </para>
        /// <para>
        /// The status codes are defined in
        /// <see href="http://tools.ietf.org/html/rfc6455#section-7.4">
        /// Section 7.4</see> of RFC 6455.
        /// </para>
        /// </value>
        public ushort Code {
          get {
            return _code;
          }
        }

        /// <summary>
        /// Gets the reason for the WebSocket connection close.
        /// </summary>
        /// <value>
        /// <para>
        /// A <see cref="string"/> that represents the reason for the close if any.
        /// </para>
        /// <para>
        /// This property represents the reason for the close.
        /// </para>
        /// </value>
        public string Reason {
          get {
            return _reason;
          }
        }

        /// <summary>
        /// Gets a value indicating whether the connection has been closed cleanly.
        /// </summary>
        /// <value>
        /// <c>true</c> if the connection has been closed cleanly;
        /// otherwise, <c>false</c>.
        /// </value>
        public bool WasClean {
          get {
            return _clean;
          }

          internal set {
            _clean = value;
          }
        }

        #endregion
    }
}
