/*
 * Seven numbered tags, 1 to 7, naming kinds of JSON node and value.
 */
using System;

namespace I2.Loc.SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
