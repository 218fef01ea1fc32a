/*
 * Maps one database row to an object with an integer Id2, Number, Title, Code and Flags, and
 * offers static helpers that run queries to fill or read WinForms combo boxes. Column names, SQL
 * fragments and parameter names all come from StringTable.Resolve, and CanSave and GetColumnValues
 * use the same five column keys. The helpers share a placeholder string (entry 2122). It is added
 * at the top of lists and combo boxes, and when it comes back as a selection or filter it is
 * treated as no value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RallaFen.DAO.MVC;
namespace App
{
	class ItemRecord2 : SqliteBaseModel
	{
		/// <summary>
		/// The -1 and empty defaults stay until CanSave copies values from a row.
		/// </summary>
		internal int Number = -1;
		internal string Title = "";
		internal int Code = -1;
		internal int Flags = -1;
		public ItemRecord2()
		{
			Key2=StringTable.Resolve(116638);
		}
		internal ItemRecord2(DataAccessBase dataAccess) : base((DataAccessBase)dataAccess)
		{
			Key2=StringTable.Resolve(116638);
		}
		/// <summary>
		/// Returns false on a null row and leaves the fields unchanged. Otherwise it copies all
		/// five columns through ToInt and ToText and returns true.
		/// </summary>
		internal override bool CanSave(DataRow row)
		{
			if(row==null)
			{
				return false;
			}
			Id2=ToInt(row[StringTable.Resolve(2175)]);
			Number=ToInt(row[StringTable.Resolve(17376)]);
			Title=ToText(row[StringTable.Resolve(16987)]);
			Code=ToInt(row[StringTable.Resolve(130206)]);
			Flags=ToInt(row[StringTable.Resolve(130227)]);
			return true;
		}
		internal override Dictionary<string,object> GetColumnValues()
		{
			return new Dictionary<string,object>
			{
				{StringTable.Resolve(2175), Id2}
				,
				{StringTable.Resolve(17376), Number}
				,
				{StringTable.Resolve(16987), Title}
				,
				{StringTable.Resolve(130206), Code}
				,
				{StringTable.Resolve(130227), Flags}
			};
		}
		internal static void FillComboBox(ComboBox sourceCombo,ComboBox targetCombo)
		{
			// An empty source selection leaves the target combo box untouched.
			string text=ComboHelper.GetComboText(sourceCombo);
			if(text=="")
			{
				return;
			}
			Dictionary<string,string> parameters=new Dictionary<string,string>
			{
				{StringTable.Resolve(1249), text}
			}
			;
			DataTable table=DatabaseHelper.ExecuteQueryWithParameters(StringTable.Resolve(130244),parameters);
			// The placeholder row is built from the query result's own schema and inserted at
			// index 0, so SelectedIndex 0 shows the placeholder rather than the first real row.
			DataRow firstRow=table.NewRow();
			firstRow[StringTable.Resolve(16987)]=StringTable.Resolve(2122);
			table.Rows.InsertAt(firstRow, 0);
			// The DataSource is cleared first because WinForms does not allow Items to be changed
			// while a DataSource is bound.
			targetCombo.DataSource=null;
			targetCombo.Items.Clear();
			targetCombo.Items.Add(StringTable.Resolve(2122));
			targetCombo.DataSource=table;
			targetCombo.DisplayMember=StringTable.Resolve(16987);
			targetCombo.SelectedIndex=0;
		}
		internal static List<string> FindNames(DataAccessBase dataAccess,string tableName,string group,string pageNumbers,string culture)
		{
			// Only tableName is trimmed. A null tableName throws here.
			tableName=tableName.Trim();
			List<string> names=new List<string>
			{
				StringTable.Resolve(2122)
			}
			;
			if(tableName=="")
			{
				// With every filter empty, the result is just the placeholder and no query runs. A
				// filter equal to the placeholder adds no condition below.
				if(group=="" && pageNumbers=="" && culture=="")
				{
					return names            ;
				}
			}
			Dictionary<string,string> parameters=new Dictionary<string,string>();
			string sql=StringTable.Resolve(130522);
			if(tableName!="")
			{
				if(tableName!=StringTable.Resolve(2122))
				{
					sql+=StringTable.Resolve(129122);
					parameters.Add(StringTable.Resolve(1249),tableName);
                }
            }
			if(group!="")
			{
				if(group!=StringTable.Resolve(2122))
				{
					sql+=StringTable.Resolve(130682);
					if(tableName!="")
					{
						if(tableName!=StringTable.Resolve(2122))
						{
							sql+=StringTable.Resolve(129122);
							// The key check stops Dictionary.Add from throwing on a duplicate key,
							// because this parameter may already have been added for the tableName
							// filter.
							if(!parameters.ContainsKey(StringTable.Resolve(1249)))
							{
								parameters.Add(StringTable.Resolve(1249),tableName);
							}
                        }
					}
					sql+=StringTable.Resolve(130956);
					parameters.Add(StringTable.Resolve(2965),group);
					parameters.Add(StringTable.Resolve(130963),group+StringTable.Resolve(130976));
                }
            }
			if(culture!="")
			{
				if(culture!=StringTable.Resolve(2122))
				{
					sql+=StringTable.Resolve(129492);
					parameters.Add(StringTable.Resolve(51326),culture);
                }
            }
			if(pageNumbers!="")
			{
				if(pageNumbers!=StringTable.Resolve(2122))
				{
					// pageNumbers goes into the SQL text twice, not into the parameters.
					sql=sql+StringTable.Resolve(130985)+pageNumbers+StringTable.Resolve(129307)+pageNumbers+StringTable.Resolve(38755);
                }
            }
			sql+=StringTable.Resolve(131135);
			// Names are added after the placeholder, so the placeholder stays at index 0.
			foreach(DataRow row in dataAccess.Query(sql,parameters).Rows)
			{
				names.Add(row[StringTable.Resolve(16987)]  .ToString()    );
			}
			return names       ;
		}
		internal static List<string> FindNamesById(string text,int number)
		{
			return FindValues(text,number.ToString());
		}
		/// <summary>
		/// number is joined into the SQL text. value is passed as the single parameter. Returned
		/// names are trimmed.
		/// </summary>
		internal static List<string> FindValues(string value,string number)
		{
			List<string> values=new List<string>();
			Dictionary<string,string> parameters=new Dictionary<string,string>
			{
				{StringTable.Resolve(1249), value}
			}
			;
			foreach(DataRow row in DatabaseHelper.ExecuteQueryWithParameters(StringTable.Resolve(131208)+number+StringTable.Resolve(131135),parameters).Rows)
			{
				values.Add(row[StringTable.Resolve(16987)].ToString().Trim());
            }
			return values       ;
		}
		internal static DataTable LoadTable(DataAccessBase dataAccess,int number)
		{
			return dataAccess.Query(StringTable.Resolve(131329)+number.ToString()+StringTable.Resolve(131418),null);
		}
		internal static List<ItemRecord2> LoadRecords(DataAccessBase dataAccess,int number)
		{
			// Uses the same SQL as LoadTable but returns typed objects through FetchList instead
			// of a raw DataTable.
			return SqliteBaseModel.FetchList<ItemRecord2>(dataAccess,StringTable.Resolve(131329)+number.ToString()+StringTable.Resolve(131418),null);
		}
		internal static string GetSelectedText(ComboBox comboBox)
		{
			// A selected item comes first, and the placeholder or an empty item counts as no
			// selection. Only typed text is trimmed, not a selected item's text.
			if(comboBox.SelectedIndex>-1)
			{
				string text=comboBox.SelectedItem.ToString();
				if(text==StringTable.Resolve(2122) || text=="")
				{
					return "";
				}
				return text;
            }
			if(comboBox.Text!="")
			{
				return comboBox.Text.Trim();
            }
			return "";
        }
		internal static void SelectItemByText(string title,ref ComboBox comboBox)
		{
            int index =0;
			// Selects the first item whose ToString matches exactly. If nothing matches, the
			// current selection is kept.
			foreach(object item in comboBox.Items)
			{
				if(item.ToString()==title)
				{
					comboBox.SelectedIndex=index;
					return;
				}
				index++;
            }
        }
    }
}
