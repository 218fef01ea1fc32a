using System;

namespace App
{
    internal partial class MainForm5 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The selectors PopulateDetails joins the record's pages, items and projects with. Each
        /// delegate is made once from Instance and kept in its static field.
        /// </summary>
        internal sealed class ValueSelectors
        {
            internal static readonly ValueSelectors Instance = new ValueSelectors();
            internal static Func<PageRecord5, string> CodeSelector;
            internal static Func<ItemRecord2, string> DescriptionSelector;
            internal static Func<ProjectModel, string> CumulSelector;

            internal string SelectCode(PageRecord5 page)
            {
                return page.Code;
            }

            internal string SelectDescription(ItemRecord2 item)
            {
                return item.Title;
            }

            internal string SelectCumul(ProjectModel project)
            {
                return project.ProjectName;
            }
        }
    }
}
