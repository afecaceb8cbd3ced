/*
 * Wraps one string, OutName, in a read-write property over a private field.
 */
namespace O.Menu.Manage.ValuationImport
{
    public class ListHead
    {
        private string outName;
        public string OutName
        {
            get
            {
                return outName;
            }
            set
            {
                outName = value;
            }
        }
    }
}
