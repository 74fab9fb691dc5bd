/*
 * Picks a generic KNX property data type from a byte array's length: lengths 1 to 10 map to
 * Generic01 through Generic10, so a 4-byte array gives Generic04. Any other length, including an
 * empty array, yields the enum's default value.
 */
using Knx.Bus.Common;
using Knx.Bus.Common.Configuration;

namespace FalconDemo.devRes
{
    public static class KnxComm
    {
        public static PropertyDataType getPropDptByBytes(byte[] pBytes)
        {
            // A null array throws NullReferenceException here.
            switch (pBytes.Length)
            {
                case 1:
                    return PropertyDataType.Generic01;
                case 2:
                    return PropertyDataType.Generic02;
                case 3:
                    return PropertyDataType.Generic03;
                case 4:
                    return PropertyDataType.Generic04;
                case 5:
                    return PropertyDataType.Generic05;
                case 6:
                    return PropertyDataType.Generic06;
                case 7:
                    return PropertyDataType.Generic07;
                case 8:
                    return PropertyDataType.Generic08;
                case 9:
                    return PropertyDataType.Generic09;
                case 10:
                    return PropertyDataType.Generic10;
                default:
                    return default(PropertyDataType);
            }
        }
    }
}
