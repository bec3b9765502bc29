/*
 * Keeps a settable integer result code, starting at success (0), alongside named constants for
 * four code values.
 */
namespace Logo.Common
{
    public class Common
    {
        public const int RETURN_VALUE_OK = 0;
        public const int RETURN_VALUE_FILE_NOT_FOUND = 1;
        public const int RETURN_VALUE_UNABLE_TO_FLASH = 2;
        public const int RETURN_VALUE_UNKNOWN_ISSUE = 3;

        /// <summary>
        /// The setter accepts any int, not only the constants above.
        /// </summary>
        public int ReturnCode { get; set; }
        public Common()
        { 
            ReturnCode = RETURN_VALUE_OK;
        }
    }
}
