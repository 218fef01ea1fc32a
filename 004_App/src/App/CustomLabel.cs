/*
 * A Windows Forms label that also holds an index, a panel and four strings which start empty
 * rather than null.
 */
namespace App
{
    using System;
    using System.Windows.Forms;

    internal class CustomLabel : Label
    {
        internal int Index;
        internal string Title = "";
        internal string Subtitle = "";
        internal string Caption = "";
        internal string Footer = "";
        internal Panel Container;
    }
}
