namespace BIMReader
{
    /// <summary>
    /// Units a quantity can be converted between. The low two bits of each value give its
    /// dimension: 1 length, 2 area, 3 volume, and 0 for none and count.
    /// </summary>
    public enum Measurement
    {
        none = 0,
        m = 1,
        cm = 5,
        mm = 9,
        yd = 13,
        ft = 17,
        inch = 21,
        m2 = 2,
        cm2 = 6,
        mm2 = 10,
        sqyd = 14,
        sqft = 18,
        sqin = 22,
        m3 = 3,
        cm3 = 7,
        mm3 = 11,
        cuyd = 15,
        cuft = 19,
        cuin = 23,
        count = 24
    }
}
