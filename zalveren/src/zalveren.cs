/*
 * Declares an empty public class whose constructor does nothing.
 */
using System.Windows.Forms;

using renteNex;


namespace zalveren
{
    public class zalveren
    {
        public zalveren()
        {

        }
    }


}
