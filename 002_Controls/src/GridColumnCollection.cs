/*
 * Builds GridColumn descriptors from the columns of a DataView's table, one per column in table
 * order, except the column named RensaNex.COLUMN_NAME_ROW_ID. Each descriptor gets the column name
 * as its header text and the column's data type. Columns can be read by name or by position, and
 * Count and CountVisible report the total and the visible totals. A null DataView leaves the list
 * null, so every accessor then throws the COLLECTION_IS_EMPTY message.
 */
using System;
using System.Data;
using System.Collections;

namespace SyleTo.WebControls
{
	/// <summary>
	/// Summary description for GridColumnCollection.
	/// </summary>
	public class GridColumnCollection
	{
		// Fields.		
		private const string COLLECTION_IS_EMPTY = "The columns collection is empty. Please call the DataBind method to create the columns collection.";
		private ArrayList list;
			
		// Constructor.
		internal GridColumnCollection(DataView _DataView)
		{
			if (_DataView == null)
			{
				return;
			}
			
			this.list = new ArrayList();
			
			GridColumn Item = null;
			foreach (DataColumn oColumn in _DataView.Table.Columns)
			{
				// Leaving out the row-id column keeps positions here aligned with
				// GridCellCollection built from a row of the same table, which skips the same
				// column.
				if (oColumn.ColumnName == RensaNex.COLUMN_NAME_ROW_ID)
				{}
				else
				{
					Item = new GridColumn(oColumn.ColumnName);
					Item.HeaderText = oColumn.ColumnName;
					Item.DataType = oColumn.DataType;
					this.list.Add(Item);
				}
			}
		}
		
		// Method(s).
		public virtual GridColumn this[string name]
		{
			get 
			{
				if (list == null)
				{
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				
				// Returns the first column whose ColumnName equals the name exactly
				// (case-sensitive); if nothing matches, it throws.
				IEnumerator enumList = list.GetEnumerator();
				while (enumList.MoveNext()) 
				{
					GridColumn item = (GridColumn)enumList.Current;
					if (item.ColumnName == name) 
					{ 
						return (GridColumn)enumList.Current;
					}
				}
				throw new Exception("The column [" + name + "] cannot be found.");
			}
		}
		
		public virtual GridColumn this[int index]
		{
			get
			{
				if (list == null)
				{
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				// Valid indexes run from 0 to Count - 1; anything else throws before the list is
				// touched.
				if ( (index < 0) || (index >= list.Count) ) 
				{
					throw new Exception("The column [" + index.ToString() + "] cannot be found. Exception Details: The index must be non-negative and less than the size of the collection.");
				}
				try 
				{
					return (GridColumn)list[index];
				} 
				catch (Exception ex) 
				{
					throw new Exception("The column [" + index.ToString() + "] cannot be found. Exception Details: " + ex.Message);
				}
			}
		}
		
		// Propertie(s).
		public int Count
		{
			get 
			{
				int iReturn = 0;
				
				try
				{
					iReturn = list.Count;
				}
				catch
				{			
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				return iReturn;
			}
		}
		
		public int CountVisible
		{
			get 
			{
				int iReturn = 0;
				
				try
				{
					// Starts from the total and subtracts one for each column whose Visible is
					// false; with 5 columns and 2 hidden, the result is 3.
					iReturn = list.Count;
					IEnumerator enumList = list.GetEnumerator();
					while (enumList.MoveNext()) 
					{
						GridColumn item = (GridColumn)enumList.Current;
						if (item.Visible == false) 
						{ 
							iReturn = iReturn - 1;
						}
					}
				}
				catch
				{			
					// As in Count, a null list surfaces here as the "collection is empty" message.
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				return iReturn;
			}
		}
	}
}
