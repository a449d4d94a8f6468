/*
 * Builds and caches autocomplete lists for text boxes from lookup tables, custom DataTables or CSV
 * files, and maps between the descriptions shown and their lookup keys. The public SetSource
 * overloads fill one static Hashtable with three entries per source: the
 * AutoCompleteStringCollection, a LookupValuesCollection and a timestamp that decides whether the
 * cached pair can be reused. GetValue and the first GetDescByKey overload only read that cache, so
 * they need a prior SetSource call for the same dataset and table. The remaining helpers resolve
 * keys through a given collection, falling back to the full DataStore table.
 */
using CommonLib.BusinessRules;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using WCFClient;
using static WCFClient.ServiceReference.Personnel;
using static WCFClient.ServiceReference.ProcedureCode;

namespace UILib.Helpers
{
	public class AutoCompleteHelper
	{
		/// <summary>
		/// Static and shared by every caller; its keys mix the source name with the suffixes
		/// "LastUpdated" and "RetCollection", while CSV lists use the bare type name.
		/// </summary>
		static Hashtable mPrevAutoCompletes = new Hashtable();

		#region Public Methods

		/// <summary>
		/// Drops only the timestamp entry, which makes the next SetSource for the same dataset,
		/// table and row filter rebuild. The old collections stay in the table until that rebuild
		/// overwrites them.
		/// </summary>
		public static void RemovePrevAutoCompletes( string aDataSet, string aDataTable, DataView aDataToUse )
        {
			string lDataView = "";
			if ( aDataToUse != null )
				lDataView += aDataToUse.RowFilter;
			string lFullSetTable = aDataSet + @"." + aDataTable + lDataView;
			String lLastUpdatedKey = lFullSetTable + @"LastUpdated";

			if ( mPrevAutoCompletes.Contains( lLastUpdatedKey ) )
			{
				mPrevAutoCompletes.Remove( lLastUpdatedKey );
			}
		}
		public static LookupValuesCollection SetCustomSource( Control aCtr, DataTable aDataTable )
		{
			AutoCompleteStringCollection wAutoCompleteCollection = null;
			LookupValuesCollection lRetCollection = null;

			// The DataTable is turned into text through its ToString() result.
			String lKey = @"Custom." + aDataTable;
			String lLastUpdatedKey = lKey + @"LastUpdated";
			String lRetCollectionKey = lKey + @"RetCollection";
			var lNow = DateTimeOffset.Now;

			if ( mPrevAutoCompletes.Contains( lLastUpdatedKey ) )
			{
			    // Cached data is reused only when the stored time equals DateTimeOffset.Now
			    // exactly.
			    if ( ( (DateTimeOffset) mPrevAutoCompletes[ lLastUpdatedKey ] )
			        .CompareTo( lNow ) == 0 )
			    {
			        wAutoCompleteCollection = mPrevAutoCompletes[ lKey ] as AutoCompleteStringCollection;
			        lRetCollection          = mPrevAutoCompletes[ lRetCollectionKey ] as LookupValuesCollection;
			    }
			}

			// An empty cached collection counts as a miss, just like a missing one.
			if ( lRetCollection == null || lRetCollection.Count == 0 )
			{
				lRetCollection = new LookupValuesCollection();
				LookupEntry wLookupEntry = new LookupEntry();
				// Every list starts with a blank entry, so an empty text box maps back to the key
				// "".
				wLookupEntry.Key = "";
				wLookupEntry.LongDesc = "";
				lRetCollection.Add( wLookupEntry );
				lRetCollection.Init( null, aDataTable, null );
				lRetCollection.DataSetName = "Custom";
				lRetCollection.DataTableName = aDataTable.TableName;

				wAutoCompleteCollection = new AutoCompleteStringCollection();
				foreach ( var lEntry in lRetCollection )
				{ wAutoCompleteCollection.Add( lEntry.LongDesc.Trim() ); }
				mPrevAutoCompletes[ lKey ] = wAutoCompleteCollection;
				mPrevAutoCompletes[ lLastUpdatedKey ] = lNow;
				mPrevAutoCompletes[ lRetCollectionKey ] = lRetCollection;
			}
			SetSource( aCtr, wAutoCompleteCollection );
			return lRetCollection;
		}

		public static LookupValuesCollection SetSource( Control aCtr, string aDataSet, string aDataTable, DataView aDataToUse )
		{
			AutoCompleteStringCollection  wAutoCompleteCollection = null;
			LookupValuesCollection lRetCollection = null;

			string lDataView = "";
			if ( aDataToUse != null )
				lDataView += aDataToUse.RowFilter;
			// The row filter is part of the key, so dataset "A", table "T" and filter "x=1" give
			// "A.Tx=1", "A.Tx=1LastUpdated" and "A.Tx=1RetCollection".
			string lFullSetTable = aDataSet + @"." + aDataTable + lDataView;
			String lLastUpdatedKey = lFullSetTable + @"LastUpdated";
			string lRetCollectionKey = lFullSetTable + @"RetCollection";
			
			// The dataset's last-updated time decides reuse: a cached list counts only while it
			// equals the time stored with it.
			var dsLastUpdated = DataStore.GetLookupDataSetLastUpdated(aDataSet);

			if ( mPrevAutoCompletes.Contains( lLastUpdatedKey ) )
			{
				if ( ( (DateTimeOffset) mPrevAutoCompletes[ lLastUpdatedKey ])
				        .CompareTo( dsLastUpdated ) == 0 )
				{
					wAutoCompleteCollection = mPrevAutoCompletes[ lFullSetTable ] as AutoCompleteStringCollection;
					lRetCollection = mPrevAutoCompletes[ lRetCollectionKey ] as LookupValuesCollection;
				}
			}

            if ( lRetCollection == null || lRetCollection.Count == 0 )
			{
				lRetCollection = new LookupValuesCollection();
				LookupEntry wLookupEntry = new LookupEntry();
				wLookupEntry.Key = "";
				wLookupEntry.LongDesc = "";
				lRetCollection.Add( wLookupEntry );
				if ( null != aDataToUse )
					lRetCollection.Init( null, aDataToUse, null );
				else
				{
					DataTable lAllData = DataStore.GetLookupDataSet( aDataSet ).Data.Tables[aDataTable];
					// Without a given view, only rows with active_flag 'Y' are offered when that
					// column exists; otherwise all rows are used.
					if ( lAllData.Columns.Contains("active_flag") )
						lRetCollection.Init( null, new DataView( lAllData,"active_flag = 'Y'",     "", DataViewRowState.CurrentRows ), null );
					else
						lRetCollection.Init( null,                 lAllData                , null );
				}
				lRetCollection.DataSetName = aDataSet;
				lRetCollection.DataTableName = aDataTable;

				wAutoCompleteCollection = new AutoCompleteStringCollection();
				foreach ( var lEntry in lRetCollection )
				{ wAutoCompleteCollection.Add( lEntry.LongDesc.Trim() ); }
				mPrevAutoCompletes[ lFullSetTable ] = wAutoCompleteCollection;
				mPrevAutoCompletes[ lLastUpdatedKey ] = dsLastUpdated;
				mPrevAutoCompletes[ lRetCollectionKey ] = lRetCollection;
			}
			SetSource( aCtr, wAutoCompleteCollection );
			return lRetCollection;
		}

		/// <summary>
		/// Both checks run on their own; a control of any other type is left unchanged.
		/// </summary>
		private static void SetSource( Control aCtr, AutoCompleteStringCollection wAutoCompleteCollection )
		{
			if ( aCtr is RadTextBox )
			{
				((RadTextBox)aCtr).AutoCompleteCustomSource = wAutoCompleteCollection;
				((RadTextBox)aCtr).AutoCompleteSource = AutoCompleteSource.CustomSource;
			}

			if ( aCtr is System.Windows.Forms.TextBox )
			{
				((System.Windows.Forms.TextBox)aCtr).AutoCompleteCustomSource = wAutoCompleteCollection;
				((System.Windows.Forms.TextBox)aCtr).AutoCompleteSource = AutoCompleteSource.CustomSource;
			}
		}
		
		//Import Lookup Tables
		public static void SetSource( Control aCtr, string aAutoCompleteType )
		{
			// Reads the CSV list from "<type>.csv", a path relative to the current directory, one
			// suggestion per line.
			AutoCompleteStringCollection wAutoCompleteCollection = mPrevAutoCompletes[ aAutoCompleteType ] as AutoCompleteStringCollection;
			if ( null == wAutoCompleteCollection )
			{
				wAutoCompleteCollection = new AutoCompleteStringCollection();
				try
				{
					wAutoCompleteCollection.AddRange( System.IO.File.ReadAllLines( aAutoCompleteType + ".csv" ) );
					// Caching happens only after a successful read; on failure the control gets an
					// empty list and the next call tries the file again.
					mPrevAutoCompletes[ aAutoCompleteType ] = wAutoCompleteCollection;
				}
				catch
				{
				}
			}

			if ( aCtr is RadTextBox )
			{
				((RadTextBox)aCtr).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				((RadTextBox)aCtr).AutoCompleteCustomSource = wAutoCompleteCollection;
				((RadTextBox)aCtr).AutoCompleteSource = AutoCompleteSource.CustomSource;
			}

			if ( aCtr is System.Windows.Forms.TextBox )
			{
				((System.Windows.Forms.TextBox)aCtr).AutoCompleteCustomSource = wAutoCompleteCollection;
				((System.Windows.Forms.TextBox)aCtr).AutoCompleteSource = AutoCompleteSource.CustomSource;
			}
		}

		internal static object GetValue( string aLookupDataSet, string aLookupDataTable, string aTextStr )
		{
			// The key carries no row filter, so this finds only collections cached by SetSource
			// with a null view or an empty RowFilter.
			string lFullSetTable = aLookupDataSet + @"." + aLookupDataTable;
			string lRetCollectionKey = lFullSetTable + @"RetCollection";
			LookupValuesCollection lLookups = mPrevAutoCompletes[lRetCollectionKey] as LookupValuesCollection;

			if ( null == lLookups ) throw new System.ArgumentNullException();
			aTextStr = aTextStr.Trim();
			foreach ( var lLook in lLookups )
			{
				// The match is exact and case-sensitive on the trimmed text; "" matches the
				// leading blank entry and returns its key "".
				if ( lLook.LongDesc.Equals( aTextStr ) )
					return lLook.Key;
			}
			return DBNull.Value;
		}

		internal static LookupEntry GetDescByKey( string aLookupDataSet, string aLookupDataTable, object aKey )
		{
			string lFullSetTable = aLookupDataSet + @"." + aLookupDataTable;
			string lRetCollectionKey = lFullSetTable + @"RetCollection";
			var lLookups = mPrevAutoCompletes[ lRetCollectionKey ] as LookupValuesCollection;

			// Only string keys are trimmed; other keys are compared through object.Equals, so a
			// boxed int 5 does not match a string "5".
			if ( aKey is string )
				aKey = ( (string)aKey ).Trim();

			if ( null == lLookups ) throw new System.ArgumentNullException();
			foreach ( var lLook in lLookups )
			{
				if ( lLook.Key.Equals( aKey ) )
					return lLook;
			}
			return null;

		}
		/// <summary>
		/// Prefers AltDesc over LongDesc, and passes a null entry on as null.
		/// </summary>
		internal static string LookupString( LookupEntry lookupEntry )
		{
			if ( lookupEntry == null ) return null;

			if ( null != lookupEntry.AltDesc ) return lookupEntry.AltDesc;
			return lookupEntry.LongDesc;
		}

		internal static LookupEntry GetDescByKey( LookupValuesCollection aLookUpValues, object aKey )
		{
			if ( aKey == null || aKey == DBNull.Value ) return null;

			// The DataStore lookup below runs only when the key is not in the collection, for
			// example a row left out by the active_flag filter.
			var lookupEntry = aLookUpValues.GetAtKey( aKey );

			if ( null == lookupEntry )
			{
				var lDataTable = WCFClient.DataStore.GetLookupDataSet( aLookUpValues.DataSetName ).Data.Tables[aLookUpValues.DataTableName];
				DataRow wDataRow  = null;
				if ( lDataTable is l_procedure_codeDataTable )
				{
					wDataRow = ( lDataTable as l_procedure_codeDataTable ).FindByprocedure_code( aKey.ToString() );
				}
				else if ( lDataTable is l_personDataTable )
				{
					// Single quotes are doubled for the filter expression, so the key O'B gives
					// CodeColumn = 'O''B'.
					var aRow = lDataTable.Select( aLookUpValues.CodeColumn + @" = '" + aKey.ToString().Replace( @"'", @"''" ) + @"'" );
					if ( aRow.Length > 0 )
						wDataRow = aRow[0];
					else
						wDataRow = ( lDataTable as l_personDataTable ).FindByperson_key_WithCheck( (int) aKey );
				}
				else
				{
					var aRow = lDataTable.Select( aLookUpValues.CodeColumn + @" = '" + aKey.ToString().Replace( @"'", @"''" ) + @"'" );
					if ( aRow.Length > 0 )
						wDataRow = aRow[0];
				}

				if ( null != wDataRow )
				{
					// The new entry is not added to the collection, so the same missing key
					// queries the table again on every call; AltDesc stays unset.
					lookupEntry          = new LookupEntry();
					lookupEntry.Key      = wDataRow[ aLookUpValues.CodeColumn ];
					lookupEntry.LongDesc = wDataRow[ aLookUpValues.DescColumn ].ToString();
				}
			}
			return lookupEntry;
		}

		/// <summary>
		/// Tries the first key, then the second, against the collection only; there is no DataStore
		/// fallback here.
		/// </summary>
		internal static LookupEntry GetDescByKey( LookupValuesCollection aLookUpValues, object aKey, object aSecondKey )
		{
			LookupEntry lookupEntry = null;
			if ( aKey != null && aKey != DBNull.Value )
				lookupEntry = aLookUpValues.GetAtKey( aKey );

			if ( null == lookupEntry && aSecondKey != null && aSecondKey != DBNull.Value )
				lookupEntry = aLookUpValues.GetAtKey( aSecondKey );
			return lookupEntry;
		}
		#endregion

	}
}
