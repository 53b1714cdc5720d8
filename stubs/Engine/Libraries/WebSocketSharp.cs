// Stands in for the websocket-sharp internals that src/CloseEventArgs.cs uses.
namespace WebSocketSharp
{
    public enum ByteOrder { Little, Big }

    public class PayloadData
    {
        /// <summary>
        /// Always empty here, whereas websocket-sharp holds the frame's payload.
        /// </summary>
        public byte[] ApplicationData { get; } = new byte[0];
    }

    public static class Ext
    {
        public static T[] SubArray<T>(this T[] array, int startIndex, int length)
        {
            var sub = new T[length];
            System.Array.Copy(array, startIndex, sub, 0, length);
            return sub;
        }

        public static ushort ToUInt16(this byte[] source, ByteOrder sourceOrder) =>
            sourceOrder == ByteOrder.Big ? (ushort)(source[0] << 8 | source[1]) : (ushort)(source[1] << 8 | source[0]);
    }
}
