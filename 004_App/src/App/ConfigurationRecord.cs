/*
 * Maps one configuration row to typed fields and back, and looks up a page description from that
 * table. CanSave copies the row's five columns into the fields, and GetColumnValues returns them
 * under the same keys, so a row that is read and then written keeps its values. FindDescription
 * runs only when the table exists. It matches the current language, the name from GetPlatformName
 * and the page's Id2, then returns the matched row's Description.
 */
using RallaFen.DAO.MVC;
using System.Data;
using System.Collections.Generic;

namespace App {
  internal class ConfigurationRecord : SqliteBaseModel {
    /// <summary>
    /// Stays at -1 until CanSave reads the matching column from a row.
    /// </summary>
    internal int Id = -1;
    internal string Code = "";
    internal string Description = "";
    internal string Reference = "";
    /// <summary>
    /// The page passed to the last FindDescription call that got past the table check.
    /// </summary>
    private PageRecord4 currentPage;

    public ConfigurationRecord() : base() {
      // Both constructors set Key2 to the same entry that FindDescription passes to TableExists,
      // so loading, saving and lookup use one table.
      this.Key2 = App.StringTable.Resolve(132956);
    }
    internal ConfigurationRecord(DataAccessBase dataAccess) : base((DataAccessBase)dataAccess) {
      this.Key2 = App.StringTable.Resolve(132956);
    }

    /// <summary>
    /// Fills the fields from row. It returns false only when row is null; otherwise it reads all
    /// five columns, including the inherited Id2, and returns true.
    /// </summary>
    internal override bool CanSave(DataRow row) {
      if(row == null)
        return false;

      this.Id2 = ToInt(row[App.StringTable.Resolve(2175)]);
      this.Id = ToInt(row[App.StringTable.Resolve(132913)]);
      this.Code = ToText(row[App.StringTable.Resolve(132936)]);
      this.Description = ToText(row[App.StringTable.Resolve(132947)]);
      this.Reference = ToText(row[App.StringTable.Resolve(109937)]);
      return true;
    }
    /// <summary>
    /// Copies the five column fields into a new instance built with the parameterless constructor;
    /// currentPage and any data access given to the other constructor are not carried over.
    /// </summary>
    internal ConfigurationRecord Clone() {
      ConfigurationRecord copy = new ConfigurationRecord();
      copy.Id2 = this.Id2;
      copy.Id = this.Id;
      copy.Code = this.Code;
      copy.Description = this.Description;
      copy.Reference = this.Reference;
      return copy;
    }
    internal override Dictionary<string, object> GetColumnValues() {
      return new Dictionary<string, object> {
        {App.StringTable.Resolve(2175), this.Id2},
        {App.StringTable.Resolve(132913), this.Id},
        {App.StringTable.Resolve(132936), this.Code},
        {App.StringTable.Resolve(132947), this.Description},
        {App.StringTable.Resolve(109937), this.Reference}
      };
    }
    internal string FindDescription(PageRecord4 currentPage) {
      //判断表是否存在
      if(!DataAccess.TableExists(App.StringTable.Resolve(132956))) {
        return "";
      }
      this.currentPage = currentPage;
      // Pages with an Id2 of -1 or below skip the lookup and get an empty string.
      if(currentPage.Id2 > -1) {
        string language = App.Localizer.GetCurrentLanguage();
        string platform = this.GetPlatformName();
        // The column and value arrays pair up by position: language goes with the first column,
        // the platform name with the second, and the page id as text with the third, so Id2 7 is
        // matched as "7". When no row matches, an empty string is returned instead of any earlier
        // Description.
        if(LoadWhere(new string[] { App.StringTable.Resolve(109937), App.StringTable.Resolve(132936), App.StringTable.Resolve(132913) }, new string[] { language, platform, currentPage.Id2.ToString() })) {
          return this.Description;
        }
      }
      return "";
    }
    /// <summary>
    /// Checks application state in a fixed order and returns the entry for the first test that
    /// passes, so a trial file wins over every user role. When no test passes, it returns the same
    /// entry as the temporary-user branch.
    /// </summary>
    internal string GetPlatformName() {
      if(AppState.HasTrialFile()) {
        return App.StringTable.Resolve(132981);
      } else if(AppState.IsTemporaryUser()) {
        return App.StringTable.Resolve(133000);
      } else if(AppState.IsLayoutVariantB()) {
        return App.StringTable.Resolve(133015);
      } else if(AppState.IsStandardPage()) {
        return App.StringTable.Resolve(133042);
      } else if(AppState.IsLayoutVariantA()) {
        return App.StringTable.Resolve(133059);
      } else if(AppState.IsEditorUser()) {
        return App.StringTable.Resolve(133072);
      } else if(AppState.IsModeratorUser()) {
        return App.StringTable.Resolve(133083);
      } else if(AppState.IsSuperUser()) {
        return App.StringTable.Resolve(133100);
      } else if(AppState.IsReadOnlyUser()) {
        return App.StringTable.Resolve(133115);
      } else if(AppState.IsAdminUser()) {
        return App.StringTable.Resolve(133132);
      } else if(AppState.IsGuestUser()) {
        return App.StringTable.Resolve(133151);
      }
      return App.StringTable.Resolve(133000);
    }
  }
}
