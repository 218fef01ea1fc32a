/*
 * Maps a SQLite row with an id, a project id and a name to a ProjectModel and back, using the same
 * resolved column names in both directions. Two loaders run one query built around a project id:
 * one returns the raw DataTable, and the other returns the rows mapped into models through
 * FetchList.
 */
using System.Data;
using System.Collections.Generic;

using RallaFen.DAO.MVC;

namespace App
{
    internal class ProjectModel : SqliteBaseModel
    {
        internal int ProjectId = -1;
        internal string ProjectName = "";

        public ProjectModel()
        {
            Key2 = StringTable.Resolve(116325);
        }
        internal ProjectModel(SqliteDatabase dataAccess) : base((DataAccessBase)dataAccess)
        {
            Key2 = StringTable.Resolve(116325);
        }

        internal override bool CanSave(DataRow row)
        {
            // A null row returns false without changing the fields.
            if (row == null) { return false; }
            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            ProjectId = ToInt(row[StringTable.Resolve(17376)]);
            ProjectName = ToText(row[StringTable.Resolve(3104)]);
            return true;
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object> { { StringTable.Resolve(2175), Id2 }, { StringTable.Resolve(17376), ProjectId }, { StringTable.Resolve(3104), ProjectName } };
        }

        internal static DataTable LoadTableByProject(DataAccessBase dataAccess, int projectId)
        {
            // The project id is placed as text between two resolved SQL fragments, and
            // LoadByProject sends the same query text.
            return dataAccess.Query(StringTable.Resolve(130064) + projectId.ToString() + StringTable.Resolve(130163), null);
        }

        internal static List<ProjectModel> LoadByProject(DataAccessBase dataAccess, int projectId)
        {
            return SqliteBaseModel.FetchList<ProjectModel>(dataAccess, StringTable.Resolve(130064) + projectId.ToString() + StringTable.Resolve(130163), null);
        }
    }
}
