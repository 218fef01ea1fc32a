/*
 * Holds report text settings, turns them into a column map, and rewrites a RichTextBox so its text
 * carries marker lines that match those settings. FormatRichText first strips every known marker
 * from the box. It then prepends one header chosen by Kind when the table has rows, appends a
 * trailer for each enabled flag, and finally highlights or formats the box. Because the markers
 * are stripped before being added again, running it twice with the same settings does not
 * duplicate them.
 */
using RallaFen.DAO.MVC;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;

namespace App {
  internal class ReportTextModel : SqliteBaseModel {
    internal string Title = "";
    internal string Kind = "";
    internal string Notes = "";
    internal string Prefix = "";
    internal string Suffix = "";
    internal string Label = "";
    internal bool AppendFirstSection = false;
    internal bool AppendSecondSection = false;
    internal bool PrintMode = false;
    internal bool AppendFooter = false;
    internal double Amount = 0;

    /// <summary>
    /// Unlike the other two models, neither constructor here sets Key2.
    /// </summary>
    public ReportTextModel() : base() {
    }
    internal ReportTextModel(DataAccessBase dataAccess) : base((DataAccessBase)dataAccess) {
    }

    /// <summary>
    /// The column keys are the ones SettingRecord and PageRecord4 read these fields from.
    /// </summary>
    internal override Dictionary<string, object> GetColumnValues() {
      return new Dictionary<string, object> {
        { App.StringTable.Resolve(2175), this.Id2 },
        { App.StringTable.Resolve(1230), this.Title },
        { App.StringTable.Resolve(1334), this.Kind },
        { App.StringTable.Resolve(3490), this.Notes },
        { App.StringTable.Resolve(35371), this.Prefix },
        { App.StringTable.Resolve(3463), this.Suffix },
        { App.StringTable.Resolve(121696), this.Label },
        { App.StringTable.Resolve(65259), this.AppendFirstSection },
        { App.StringTable.Resolve(65274), this.AppendSecondSection },
        { App.StringTable.Resolve(65289), this.PrintMode },
        { App.StringTable.Resolve(65298), this.AppendFooter },
        { App.StringTable.Resolve(117931), this.Amount }
      };
    }
    /// <summary>
    /// Returns Amount passed through VolumeUnit.Normalize; the stored field itself is left
    /// unchanged.
    /// </summary>
    internal double ComputeAmount() {
      return App.VolumeUnit.Normalize(this.Amount);
    }
    internal void FormatRichText(RichTextBox richTextBox, DataTable table) {
      string text = "";
      // A null box leaves everything untouched, and the table is used only for its row count.
      if(richTextBox != null) {
        text = richTextBox.Text;
        // Each removal escapes the translated marker plus its separator, so characters in a
        // translation are matched literally rather than as regex syntax.
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132504), false) + App.StringTable.Resolve(10550)), "");
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132527), false) + App.StringTable.Resolve(10550)), "");

        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132586), false) + App.StringTable.Resolve(10550)), "");
        // These two markers are removed from the text and this method does not add them back, so
        // formatting drops them.
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132645), false) + App.StringTable.Resolve(10550)), "");
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132696), false) + App.StringTable.Resolve(10550)), "");

        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132745), false) + App.StringTable.Resolve(10550)), "");
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132788), false) + App.StringTable.Resolve(10550)), "");
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132831), false) + App.StringTable.Resolve(10550)), "");
        text = Regex.Replace(text, Regex.Escape(App.Localizer.LookupTranslation(App.StringTable.Resolve(132868), false) + App.StringTable.Resolve(10550)), "");
        // Only the first pass can act. With one or more rows, the header is chosen by checking the
        // two literal kinds first, then group two, then group one, and the first match is
        // prepended. An empty table or an unmatched Kind adds no header; for example, a group-two
        // Kind with three rows gives the group-two header followed by the body.
        for(int i = 0; i < table.Rows.Count; i++) {
          if(i == 0) {
            if(this.Kind == App.StringTable.Resolve(1626) || this.Kind == App.StringTable.Resolve(1623)) {
              text = App.Localizer.LookupTranslation(App.StringTable.Resolve(132504), false) + App.StringTable.Resolve(10550) + text;
              break;
            } else if(CodeTables.IsGroupTwoCode(this.Kind)) {
              text = App.Localizer.LookupTranslation(App.StringTable.Resolve(132586), false) + App.StringTable.Resolve(10550) + text;
              break;
            } else if(CodeTables.IsGroupOneCode(this.Kind)) {
              text = App.Localizer.LookupTranslation(App.StringTable.Resolve(132527), false) + App.StringTable.Resolve(10550) + text;
              break;
            }
          }
        }
        // Trailers are appended in a fixed order, so with AppendFirstSection and AppendFooter both
        // true, the text ends with the first-section marker and then the footer marker.
        if(this.AppendFirstSection) {
          text = text + App.Localizer.LookupTranslation(App.StringTable.Resolve(132745), false) + App.StringTable.Resolve(10550);
        }
        if(this.AppendSecondSection) {
          text = text + App.Localizer.LookupTranslation(App.StringTable.Resolve(132788), false) + App.StringTable.Resolve(10550);
        }
        if(this.PrintMode) {
          text = text + App.Localizer.LookupTranslation(App.StringTable.Resolve(132831), false) + App.StringTable.Resolve(10550);
        }
        if(this.AppendFooter) {
          text = text + App.Localizer.LookupTranslation(App.StringTable.Resolve(132868), false) + App.StringTable.Resolve(10550);
        }
        // The text is written back before styling so the highlighter and formatter work on the
        // final content.
        richTextBox.Text = text;
        // In print mode only the print marker's translated text is highlighted; otherwise
        // RichTextHighlighter.Format is applied to the box instead.
        if(this.PrintMode) {
          RichTextHighlighter.Highlight(App.Localizer.LookupTranslation(App.StringTable.Resolve(132831), false), richTextBox);
        } else {
          RichTextHighlighter.Format(richTextBox);
        }
      }
    }
  }
}
