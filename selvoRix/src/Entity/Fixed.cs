/*
 * Holds a 32-bit 16.16 fixed-point value as its high and low 16-bit halves.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 16.16 定点数
    /// </summary>
    public class Fixed
    {
        public short high { get; set; }

        public short low { get; set; }
    }
}
