/*
 * Declares frmLogin, a Form subclass that adds no members itself.
 */
using System.Windows.Forms;

namespace OnlineTV2
{
    public class frmLogin : Form
    {
    }
}
