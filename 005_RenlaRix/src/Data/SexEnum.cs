/*
 * Gives the two sex values fixed integer codes: male zero, female one.
 */
using System.Xml.Serialization;

namespace RenlaRix.Data
{
    public enum SexEnum : int
    {
        Male = 0,
        Female = 1,
    }
}
