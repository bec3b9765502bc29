/*
 * Checks CircularBuffer over an 8-byte array, where Find and Copy work with array positions rather
 * than offsets from the head, so their results change once the data wraps.
 */
using System.IO;
using LanneNia.Buffer;
using Xunit;

namespace Logo.Tests.LanneNia
{
    public class CircularBufferTests
    {
        private static byte[] CopyOut(CircularBuffer buffer, ushort end)
        {
            MemoryStream data = new MemoryStream();
            Assert.True(buffer.Copy(ref data, end));
            return data.ToArray();
        }

        [Fact]
        public void AddsFindsCopiesAndRemovesBytesAlsoAcrossTheWrap()
        {
            CircularBuffer buffer = new CircularBuffer(8);

            Assert.True(buffer.Add(new MemoryStream(new byte[] { 1, 2, 3, 4, 5 })));
            Assert.Equal(2, buffer.Find(3));
            // Copy includes the byte at the end position and leaves the bytes in place, and Remove
            // then drops three bytes from the head.
            Assert.Equal(new byte[] { 1, 2, 3 }, CopyOut(buffer, 2));
            Assert.True(buffer.Remove(3));
            Assert.Equal(-1, buffer.Find(1));

            // 6, 7, 8 fill the array's end and 9 wraps to position 0.
            Assert.True(buffer.Add(new MemoryStream(new byte[] { 6, 7, 8, 9 })));
            Assert.Equal(0, buffer.Find(9));
            // A search from position 6 passes the array end and finds 9 at 0, while a search for 4
            // that starts past it at 5 fails.
            Assert.Equal(0, buffer.Find(9, 6));
            Assert.Equal(-1, buffer.Find(4, 5));
            Assert.Equal(new byte[] { 4, 5, 6, 7, 8, 9 }, CopyOut(buffer, 0));
            // With six of the eight bytes held, adding two more is refused.
            Assert.False(buffer.Add(new MemoryStream(new byte[] { 10, 11 })));

            Assert.True(buffer.Remove(6));
            Assert.Equal(-1, buffer.Find(9));
        }
    }
}
