using System;
using System.Collections.Generic;

using System.Windows;

using System.Data;
using System.Data.SQLite;


using RallaFen.DAO.MVC;

namespace App
{
	#region Model
	internal class ColorRecord3 : SqliteBaseModel
	{
		/// <summary>
		/// Both constructors set the same Key2, so a record built either way addresses the same
		/// table.
		/// </summary>
		internal ColorRecord3( SqliteDatabase dataAccess )
			: base( dataAccess)
		{
			this.Key2 = StringTable.Resolve(135581);
		}
		internal ColorRecord3():base()
		{
			this.Key2 = StringTable.Resolve(135581);
		}
		
		#region override method in base class
		/// <summary>
		/// A null row returns false. Any other row returns true once all fields are assigned. A
		/// column missing from the row makes the DataRow indexer throw before that.
		/// </summary>
		internal override Boolean CanSave( DataRow result )
		{
			if(result == null) return false;
			
			this.Id2 = ToInt( result[StringTable.Resolve(2175)]);
			this.IsActive = IsTrueValue( result[StringTable.Resolve(18657)]);
			this.Name = ToText( result[StringTable.Resolve(1325)]);
			this.Code = ToText( result[StringTable.Resolve(65558)]);
			this.Lightness = ToDouble( result[StringTable.Resolve(26681)]);
			this.Description = ToText( result[StringTable.Resolve(2140)]);
			this.Chroma = ToDouble( result[StringTable.Resolve(52520)]);
			this.Hue = ToDouble( result[StringTable.Resolve(3816)]);
			this.RedChannel = ToDouble( result[StringTable.Resolve(69651)]);
			this.GreenChannel = ToDouble( result[StringTable.Resolve(73605)]);
			this.Notes = ToText( result[StringTable.Resolve(3490)]);
			this.BlueChannel = ToDouble( result[StringTable.Resolve(53018)]);
			this.CyanValue = ToDouble( result[StringTable.Resolve(53029)]);
			this.MagentaValue = ToDouble( result[StringTable.Resolve(53044)]);
			this.YellowValue = ToDouble( result[StringTable.Resolve(53055)]);
			this.BlackValue = ToDouble( result[StringTable.Resolve(53070)]);
			this.AlphaValue = ToDouble( result[StringTable.Resolve(53081)]);
			this.Opacity = ToDouble( result[StringTable.Resolve(53007)]);
			return true;
		}

		/// <summary>
		/// Uses the parameterless constructor, so the copy gets Key2 but no database access object.
		/// Strings are shared, which is harmless because they are immutable.
		/// </summary>
		internal ColorRecord3 Clone()
		{
			return new ColorRecord3{
				Id2 = this.Id2,
				IsActive = this.IsActive,
				Name = this.Name,
				Code = this.Code,
				Lightness = this.Lightness,
				Description = this.Description,
				Chroma = this.Chroma,
				Hue = this.Hue,
				RedChannel = this.RedChannel,
				GreenChannel = this.GreenChannel,
				Notes = this.Notes,
				BlueChannel = this.BlueChannel,
				CyanValue = this.CyanValue,
				MagentaValue = this.MagentaValue,
				YellowValue = this.YellowValue,
				BlackValue = this.BlackValue,
				AlphaValue = this.AlphaValue,
				Opacity = this.Opacity
			};
		}

		/// <summary>
		/// The keys must match the column names read in CanSave, so a row written from this
		/// dictionary reads back into the same fields.
		/// </summary>
		internal override Dictionary<string, object> GetColumnValues()
		{
			return new Dictionary<string, object>()
			{
				{ StringTable.Resolve(2175), this.Id2},
				{ StringTable.Resolve(18657), this.IsActive},
				{ StringTable.Resolve(1325), this.Name},
				{ StringTable.Resolve(65558), this.Code},
				{ StringTable.Resolve(26681), this.Lightness},
				{ StringTable.Resolve(2140), this.Description},
				{ StringTable.Resolve(52520), this.Chroma},
				{ StringTable.Resolve(3816), this.Hue},
				{ StringTable.Resolve(69651), this.RedChannel},
				{ StringTable.Resolve(73605), this.GreenChannel},
				{ StringTable.Resolve(3490), this.Notes},
				{ StringTable.Resolve(53018), this.BlueChannel},
				{ StringTable.Resolve(53029), this.CyanValue},
				{ StringTable.Resolve(53044), this.MagentaValue},
				{ StringTable.Resolve(53055), this.YellowValue},
				{ StringTable.Resolve(53070), this.BlackValue},
				{ StringTable.Resolve(53081), this.AlphaValue},
				{ StringTable.Resolve(53007), this.Opacity}
			};
		}
		#endregion

		internal static void UpdateColorRecord( SqliteDatabase database , string fileName )
		{
			// If the target table is missing, the method returns without reading any preset.
			if( !database.TableExists( StringTable.Resolve(14246) ) )
			{
				return;
			}
			
			// Preset rows are read from Program.PrimaryFlags, but the values are written into the
			// database passed in, so source and target can be different files.
			SqliteDatabase dao = Program.PrimaryFlags;
			string controlName = StringTable.Resolve(135209);
			
			// The file name is lowercased before it is compared. A null fileName throws here. A
			// name matching neither group keeps the default control name.
			string lowerName = fileName.ToLower();
			if( lowerName == StringTable.Resolve(50756)
				|| lowerName == StringTable.Resolve(50734)
				|| lowerName == StringTable.Resolve(50817) )
			{
				controlName = StringTable.Resolve(135214);
			}
			else if( lowerName == StringTable.Resolve(50741)
				|| lowerName == StringTable.Resolve(50796)
				|| lowerName == StringTable.Resolve(50842) )
			{
				controlName = StringTable.Resolve(135219);
			}
			
			ColorRecord3 addInkModel = new ColorRecord3( dao );
			// The write only happens when a row with this name exists; otherwise the target is
			// left unchanged.
			if( addInkModel.LoadWhere( StringTable.Resolve(1325) , controlName ) )
			{
				// Only a subset of the fields is written, each as text from Double.ToString(), so
				// the decimal separator follows the current culture.
				Dictionary<string,string> dictionary = new Dictionary<string , string>(){
						{StringTable.Resolve(53018) , addInkModel.BlueChannel.ToString() }
					, {StringTable.Resolve(53029) , addInkModel.CyanValue.ToString() }
					, {StringTable.Resolve(53044) , addInkModel.MagentaValue.ToString() }
					, {StringTable.Resolve(53055) , addInkModel.YellowValue.ToString() }
					, {StringTable.Resolve(53070) , addInkModel.BlackValue.ToString() }
					, {StringTable.Resolve(53081) , addInkModel.AlphaValue.ToString() }
					, {StringTable.Resolve(53007) , addInkModel.Opacity.ToString() }
					, {StringTable.Resolve(73605) , addInkModel.GreenChannel.ToString() }
					, {StringTable.Resolve(52520) , addInkModel.Chroma.ToString() }
					, {StringTable.Resolve(1325),StringTable.Resolve(3214)}
				};
				string key=StringTable.Resolve(135226);
				// The statement key and values are shared by both calls below.
				database.ExecuteNonQuery2(key , dictionary);
				
				if(database.TableExists(StringTable.Resolve(135566)))
				{ database.ExecuteNonQuery2(key , dictionary); }
			}
		}
		
		#region Model
		internal Boolean IsActive;
		internal Double Lightness;
		internal Double Chroma;
		internal Double Hue;
		internal Double RedChannel;
		internal Double GreenChannel;
		internal Double BlueChannel;
		internal Double CyanValue;
		internal Double MagentaValue;
		internal Double YellowValue;
		internal Double BlackValue;
		internal Double AlphaValue;
		internal Double Opacity;
		/// <summary>
		/// Text fields start empty rather than null, so a record that was never loaded still yields
		/// non-null column values.
		/// </summary>
		internal String Name = "";
		internal String Code = "";
		internal String Description = "";
		internal String Notes = "";
		#endregion Model
	}
	#endregion Model
}
