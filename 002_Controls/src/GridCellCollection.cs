/*
 * Holds the GridCell objects of one grid row, which can be read by column name or by position. The
 * DataRowView constructor makes one cell per column of the row's table, in column order, and skips
 * the column named RensaNex.COLUMN_NAME_ROW_ID. The parameterless constructor starts empty, and
 * cells are then added one at a time through Add.
 */
using System;
using System.Data;
using System.Collections;

namespace SyleTo.WebControls
{
	/// <summary>
	/// Summary description for GridCellCollection.
	/// </summary>
public class GridCellCollection
	{		
		// Fields.		
		private const string COLLECTION_IS_EMPTY = "The cells collection is empty. Please call the DataBind method to create the cells collection.";
		private ArrayList list;
			
		// Constructor.
		internal GridCellCollection(DataRowView _DataRowView)
		{
			if (_DataRowView == null)
			{
				// With a null row the list stays null, and both indexers and Count then throw the
				// COLLECTION_IS_EMPTY message.
				return;
			}
			
			string sColumnName = "";
			this.list = new ArrayList();
			for (int iLoop = 0; iLoop < _DataRowView.Row.ItemArray.Length; iLoop++)
			{
				sColumnName = _DataRowView.Row.Table.Columns[iLoop].ColumnName;
				// The row-id column gets no cell, so for every column after it the cell index is
				// one less than the table column index.
				if (sColumnName == RensaNex.COLUMN_NAME_ROW_ID)
				{}
				else
				{
					object oValue = _DataRowView.Row.ItemArray[iLoop];						
					GridCell Item = new GridCell(oValue, sColumnName);
					this.list.Add(Item);
				}
			}
		}
		
		// Contructor
		internal GridCellCollection()
		{
			this.list = new ArrayList();
		}

		// Method(s).
		internal void Add(GridCell _GridCell)
		{
			this.list.Add(_GridCell);
		}

		public virtual GridCell this[string name]
		{
			get 
			{
				if (list == null)
				{
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				
				IEnumerator enumList = list.GetEnumerator();
				// Linear search that returns the first cell whose ColumnName equals the name
				// exactly (case-sensitive); if nothing matches, it throws.
				while (enumList.MoveNext()) 
				{
					GridCell item = (GridCell)enumList.Current;
					if (item.ColumnName == name) 
					{ 
						return (GridCell)enumList.Current;
					}
				}
				throw new Exception("The cell [" + name + "] cannot be found.");
			}
		}
		
		public virtual GridCell this[int index]
		{
			get
			{
				if (list == null)
				{
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				// The range check runs first, so an out-of-range index gets the explicit message
				// rather than one from ArrayList.
				if ( (index < 0) || (index >= list.Count) ) 
				{
					throw new Exception("The cell [" + index.ToString() + "] cannot be found. Exception Details: The index must be non-negative and less than the size of the collection.");
				}
				try 
				{
					return (GridCell)list[index];
				} 
				catch (Exception ex) 
				{
					throw new Exception("The cell [" + index.ToString() + "] cannot be found. Exception Details: " + ex.Message);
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
					// A null list raises NullReferenceException inside the try, which is turned
					// into the "collection is empty" message.
					throw new Exception(COLLECTION_IS_EMPTY);
				}
				return iReturn;
			}
		}
	}
}
