/*
 * Keeps a fixed-size ring of bytes in which Add writes at head and Remove moves tail forward, so
 * the held data runs from tail up to but not including head. Both CircularIndex values wrap at the
 * length given to the constructor, which also sizes the array. Find and Copy read from tail toward
 * head without consuming anything, so a caller can find a delimiter, copy the frame through it,
 * then drop it with Remove. Head equal to tail means empty, and Add never lets head reach tail, so
 * at most length minus one bytes are held.
 */
using System;
using System.IO;

namespace LanneNia.Buffer
{
    public class CircularBuffer
    {
        /// <summary>
        /// The Buffer property returns this same array, so writes through it change the held bytes.
        /// </summary>
        private byte[] buffer;
        private CircularIndex head;
        private CircularIndex tail;
        /// <summary>
        /// Capacity of the array, not the count of held bytes; the ring holds at most one less than
        /// this.
        /// </summary>
        private UInt16 length;

        public UInt16 Length
        {
            get { return length; }
        }

        public CircularIndex Head
        {
            get { return head; }
        }

        public CircularIndex Tail
        {
            get { return tail; }
        }

        public byte[] Buffer
        {
            get { return buffer; }
        }

        public CircularBuffer(UInt16 length)
        {
            buffer = new byte[length];
            head = new CircularIndex(length);
            tail = new CircularIndex(length);
            this.length = length;
        }

        /// <summary>
        /// Takes the whole stream via ToArray, whatever its Position, and stores either all of it
        /// or none. With length 8, tail 2 and head 5 (3 bytes held), 4 bytes fill slots 5, 6, 7 and
        /// 0, leave head at 1 and return true. A fifth byte would move head onto tail, so 5 bytes
        /// are rolled back and false is returned.
        /// </summary>
        public bool Add(MemoryStream data)
        {
            UInt16 x;
            byte[] data_array = data.ToArray();
            bool term = false;
            // Stays false for empty input, since the loop body never runs.
            bool res = false;
            UInt16 restore_head = head.Value;

            // Input longer than the capacity is refused up front, without touching the buffer.
            if (data_array.Length <= length)
            {
                for (x = 0; (x < data_array.Length) && (term == false); x++)
                {
                    buffer[head.Value] = data_array[x];
                    head++;
                    if (head == tail) // used all buffer
                    {
                        term = true;
                        res = false;
                        // Restoring head discards the partial write; the slots written lie outside
                        // tail..head, so the held data is unaffected.
                        head.Value = restore_head;
                    }
                    else if (x == (data.Length - 1))
                    {
                        term = true;
                        res = true;
                    }
                }
            }

            return (res);
        }
        
        /// <summary>
        /// The parameter hides the capacity field, which this.length names. Tail stops at head, so
        /// asking for more than is held empties the buffer and still returns true. Only a count
        /// above the capacity returns false, with nothing removed.
        /// </summary>
        public bool Remove(UInt16 length)
        {
            UInt16 x;
            bool res = false;

            if (length <= this.length)
            {
                for (x = 0; x < length; x++)
                {
                    if (tail != head)
                    {
                        tail++;
                    }
                }
                res = true;
            }

            return (res);
        }

        /// <summary>
        /// Copies tail through end inclusive into data. End must lie within the held data.
        /// </summary>
        public bool Copy(ref MemoryStream data, UInt16 end)
        {
            bool res = false;

            CircularIndex start_index = new CircularIndex(length);
            CircularIndex end_index = new CircularIndex(length);

            // Works on a copy of tail's value, so Copy does not consume; Remove must follow to
            // drop the bytes.
            start_index.Value = tail.Value;             
            end_index.Value = end;

            // An empty buffer, with head equal to tail, also lands here, since InBuffer is false
            // then.
            if (!InBuffer(end_index)) // end outside the data
            {
                res = false;
            }
            else
            {
                // Writes from tail up to end, exclusive, wrapping at the capacity; the write after
                // the loop adds end itself. With capacity 8, tail 6, head 2 and end 0, the bytes
                // at 6 and 7 go in here and byte 0 after. Bytes are written at data's current
                // Position.
                while (start_index != end_index)
                {
                    data.WriteByte(buffer[start_index.Value]);
                    start_index++;
                }
                // copy last one
                data.WriteByte(buffer[start_index.Value]);
                res = true;
            }

            return (res);
        }

        /// <summary>
        /// Scans from tail toward head and returns the array index of the first match, not an
        /// offset from tail, so the result can be passed to Copy as end. Returns -1 when the byte
        /// is absent or the buffer is empty.
        /// </summary>
        public int Find(byte value)
        {
            bool found = false;
            int index = -1;
            CircularIndex local_head = new CircularIndex(Length);

            local_head.Value = tail.Value; 

            while ((local_head != head) && (!found))
            {
                if (buffer[local_head.Value] == value)
                {
                    found = true;
                    index = local_head.Value;
                }
                else
                {
                    local_head++;
                }
            }

            return index;
        }

        /// <summary>
        /// True when index falls within tail..head-1, taking wrap into account; with capacity 8,
        /// tail 6 and head 2, indices 6, 7, 0 and 1 qualify. Head equal to tail matches neither
        /// branch, so an empty buffer contains no index.
        /// </summary>
        private bool InBuffer(CircularIndex index)
        {
            bool res = false;

            if (head > tail) // normal (in middle of buffer)
            {
                if ((index >= tail) && (index < head))
                {
                    res = true;
                }
            }
            else if (head < tail) // wrapped (head at start of buffer)
            {
                if (((index >= tail) && (index < Length)) || ((index >= 0) && (index < head)))
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Runs the same scan as Find(byte) but starts at start_index. If start_index is not within
        /// the held data, it returns -1 without scanning. This lets a caller resume past a
        /// delimiter it has already found.
        /// </summary>
        public int Find(byte value, UInt16 start_index)
        {
            bool found = false;
            int index = -1;
            CircularIndex local_head = new CircularIndex(Length); // part of buffer to check

            local_head.Value = start_index;

            if (InBuffer(local_head))
            {

                while ((local_head != head) && (!found))
                {
                    if (buffer[local_head.Value] == value)
                    {
                        found = true;
                        index = local_head.Value;
                    }
                    else
                    {
                        local_head++;
                    }
                }
            }

            return index;
        }
    }
}
