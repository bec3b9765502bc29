/*
 * Gives CircularBuffer a wrapping position for its head, tail and scan cursors, holding a value
 * and the ring size it must stay below. Writes go through SetValue, which keeps the range, and the
 * increment operator wraps in place. Equality and ordering compare raw values only, with no regard
 * for which ring either index belongs to. The implicit conversion to UInt16 lets an index be
 * compared directly with plain numbers, as CircularBuffer does with Length and 0.
 */
using System;

namespace LanneNia.Buffer
{
    /// <summary>
    /// Index into a ring of size maximum. Its value stays in 0..maximum-1, and incrementing past
    /// the end wraps to 0.
    /// </summary>
    public class CircularIndex
    {
        /// <summary>
        /// The ring size, fixed by the constructor since nothing else assigns it.
        /// </summary>
        private UInt16 maximum;
        /// <summary>
        /// Starts at 0 because the constructor never sets it.
        /// </summary>
        private UInt16 value;
        public UInt16 Value
        {
            get
            {
                return value;
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// Throws NullReferenceException for a null index, since it reads Value.
        /// </summary>
        public static implicit operator UInt16(CircularIndex index)
        {
            return index.Value;
        }

        /// <summary>
        /// Mutates and returns the same object, so head++ changes the index that everyone holding
        /// it sees.
        /// </summary>
        public static CircularIndex operator ++(CircularIndex index1)
        {
            index1.value++;
            // Wrap example: with maximum 4, value 3 becomes 4, which is not below 4, so it resets
            // to 0. With maximum 0, value becomes 1 and then resets to 0 at once.
            if (index1.value >= index1.maximum)
            {
                index1.value = 0;
            }

            return index1;
        }
        
        public static bool operator ==(CircularIndex index1, CircularIndex index2)
        {
            bool result;

            // Comparisons treat the same reference as equal.
            if (Object.ReferenceEquals(index1, index2))
            {
                result = true;
            }
            else if ((object)index1 == null || (object)index2 == null)
            {
                result = false;
            }
            else
            {
                // Only value is compared, so two indices over rings of different sizes but with
                // the same value are equal.
                result = (index1.value == index2.value);
            }

            return result;
        }

        public static bool operator !=(CircularIndex index1, CircularIndex index2)
        {
            bool result;

            if (Object.ReferenceEquals(index1, index2))
            {
                result = false;
            }
            else if ((object)index1 == null || (object)index2 == null)
            {
                result = true;
            }
            else
            {
                result = (index1.value != index2.value);
            }

            return result;
        }

        public static bool operator >(CircularIndex index1, CircularIndex index2)
        {
            bool result;

            if (Object.ReferenceEquals(index1, index2))
            {
                result = false;
            }
            else if ((object)index1 == null || (object)index2 == null)
            {
                result = false;
            }
            else
            {
                // The raw comparison ignores wrap: in a ring of 8 with tail 6 and head 1, head >
                // tail is false. CircularBuffer.InBuffer handles that case in a separate branch.
                result = (index1.value > index2.value);
            }

            return result;
        }

        public static bool operator <(CircularIndex index1, CircularIndex index2)
        {
            bool result;

            if (Object.ReferenceEquals(index1, index2))
            {
                result = false;
            }
            else if ((object)index1 == null || (object)index2 == null)
            {
                result = false;
            }
            else
            {
                result = (index1.value < index2.value);
            }

            return result;
        }

        public static bool operator >=(CircularIndex index1, CircularIndex index2)
        {
            bool result;

            if (Object.ReferenceEquals(index1, index2))
            {
                result = true;
            }
            else if ((object)index1 == null || (object)index2 == null)
            {
                // A single null operand gives false here, even for >=, while two nulls give true
                // through the reference check.
                result = false;
            }
            else
            {
                result = (index1.value >= index2.value);
            }

            return result;
        }

        public static bool operator <=(CircularIndex index1, CircularIndex index2)
        {
            bool result;

            if (Object.ReferenceEquals(index1, index2))
            {
                result = true;
            }
            else if ((object)index1 == null || (object)index2 == null)
            {
                result = false;
            }
            else
            {
                result = (index1.value <= index2.value);
            }

            return result;
        }

        public override bool Equals(object obj) 
        {
            if (obj == null)
                return false;
            
            CircularIndex index2 = obj as CircularIndex;
            if ((object)index2 == null)
                return false;

            // Like ==, this ignores maximum.
            return (value == index2.value);
        }

        /// <summary>
        /// A constant hash code keeps it consistent with value-based Equals, since value changes.
        /// </summary>
        public override int GetHashCode()
        {
            // Every instance hashes alike, so a hash-based collection holding many of them falls
            // back to comparing each entry with Equals.
            return 0;
        }

        /// <summary>
        /// Out-of-range values are silently ignored, and the old value is kept.
        /// </summary>
        private void SetValue(UInt16 value)
        {
            // With maximum 0 no value passes, so the value stays 0.
            if (value < maximum)
            {
                this.value = value;
            }
        }

        public CircularIndex(UInt16 maximum)
        {
            this.maximum = maximum;
        }
    }
}
