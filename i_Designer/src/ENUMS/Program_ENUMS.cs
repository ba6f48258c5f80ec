/*
 * Nests two byte-order enums for slave data; their implicit values, BA 0 and AB 1, DCBA 0 to BADC
 * 3, match the SlaveDataMode numbers.
 */
namespace i_Designer.ENUMS
{
    public class Program_ENUMS
    {
        /// <summary>
        /// 從站16位元資料排列 (SlaveDataMode 0,1)
        /// </summary>
        public enum Dword_16Bits_ResponseMode_ENUM
        {
            BA,
            AB
        }

        /// <summary>
        /// 從站32位元資料排列 (SlaveDataMode 0,1,2,3)
        /// </summary>
        public enum Dword_32Bits_ResponseMode_ENUM
        {
            DCBA,
            ABCD,
            CDAB,
            BADC
        }
    }
}
