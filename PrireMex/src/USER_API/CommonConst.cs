/*
 * Sort-rank strings for list items: ascending runs from 1 for the top item to 5 for English-named
 * files. The _DESC set counts down from 6, so a descending sort still puts the top item first and
 * keeps the folder and file groups in the same order.
 */
namespace USER_API
{
    /// <summary>
    /// Common  정렬 Field
    /// </summary>
    class CommonConst
    {
        public static string TOP_POSITION_ASC = "1";
        public static string FOLDER_HANGUL_STEP = "2";
        public static string FOLDER_ENGLISH_STEP = "3";
        public static string FILE_HANGUL_STEP = "4";
        public static string FILE_ENGLISH_STEP = "5";

        public static string TOP_POSITION_DESC = "6";
        public static string FOLDER_HANGUL_STEP_DESC = "5";
        public static string FOLDER_ENGLISH_STEP_DESC = "4";
        public static string FILE_HANGUL_STEP_DESC = "3";
        public static string FILE_ENGLISH_STEP_DESC = "2";
        
    }
}
