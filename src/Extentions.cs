/*
 * Packs a sequence of booleans into bytes, most significant bit first, eight bits per byte; a
 * trailing partial group is still emitted with its unused low bits zero.
 */
using System.Collections.Generic;
using System.Linq;

public static class Extentions {
    public static byte BitsToByte(this IEnumerable<bool> bits) {
        return bits.BitsToBytes().FirstOrDefault();
    }

    public static IEnumerable<byte> BitsToBytes(this IEnumerable<bool> bits) {
        var i = 0;
        byte result = 0;

        foreach (bool bit in bits) {
            // Example: bits true, false, true set 128 and 32, and the partial byte 160 is yielded
            // after the loop because i ends at 3.
            if (bit) result |= (byte)(1 << (7 - i));

            if (i == 7) {
                yield return result;

                i = 0;
                result = 0;
            } else {
                i++;
            }
        }

        if (i != 0) yield return result;
    }
}
