using System.Linq;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The input dialog of the page list: the amount typed and confirmed with OK is handed to the
    /// page list, which saves the entry; Cancel, or an empty box, saves nothing.
    /// </summary>
    internal class InputForm : InputDialog
    {
        private PageListForm2 pageList;

        internal TextBox ValueBox;

        internal InputForm(PageListForm2 pageList) : base("")
        {
            this.pageList = pageList;
            ValueBox = Controls.OfType<TextBox>().Single();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Result != "")
            {
                pageList.SaveEntry(Result);
            }
        }
    }
}
