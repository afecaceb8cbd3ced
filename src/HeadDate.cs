/*
 * Keeps a header date string and a header row index in static fields, so every caller in the
 * process reads and writes the same two values.
 */
namespace O.Menu.Manage.ValuationImport
{
    public class HeadDate
    {
        private static string userHeadDate;
        private static int userRowIndex;
        public static string headDate
        {
            get
            {
                return userHeadDate;
            }
            set
            {
                userHeadDate = value;
            }
        }
        public static int headRowIndex
        {
            get
            {
                return userRowIndex;
            }
            set
            {
                userRowIndex = value;
            }
        }
    }
}
