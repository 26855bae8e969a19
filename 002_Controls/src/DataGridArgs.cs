/*
 * Carries the data of one grid row event: the row, a Hashtable of edit-form fields and the row's
 * key value as a string, each a plain settable property with no checks.
 */
using System;
using System.Collections;
namespace SyleTo.WebControls
{
	/// <summary>
	/// Summary description for DataGridEventArgs.
	/// </summary>
	public class DataGridEventArgs : EventArgs
	{
		private GridRow _GridRow;
		public GridRow GridRow
		{
			get 
			{
				return _GridRow;
			}
			set 
			{
				_GridRow = value;
			}
		}

		private Hashtable _EditFormFields;
		public Hashtable EditFormFields
		{
			get 
			{
				return _EditFormFields;
			}
			set 
			{
				_EditFormFields = value;
			}
		}

		private string _GridRowKeyValue;
		public string GridRowKeyValue
		{
			get 
			{
				return _GridRowKeyValue;
			}
			set 
			{
				_GridRowKeyValue = value;
			}
		}
			
	}
}
