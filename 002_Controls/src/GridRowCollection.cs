/*
 * Wraps a DataView as a list of GridRow objects. Each row gets its view index as RowIndex and the
 * trimmed text of the key column as RowID. Rows can be found by ID through a linear search or by
 * position. With a null DataView the list is never built, so Count and both indexers throw the
 * empty-collection message.
 */
namespace SyleTo.WebControls
{
    using SyleTo.WebControls.Common;
    using System;
    using System.Collections;
    using System.Data;

    public class GridRowCollection
    {
        private DataView _DataView;
        private ArrayList list;
        private const string COLLECTION_IS_EMPTY = "The rows collection is empty.";

        internal GridRowCollection(DataView _DataView, string KeyFieldName)
        {
            int index;
            if (_DataView != null)
            {
                this._DataView = _DataView;
                DataColumn column = null;
                // An empty KeyFieldName selects the RensaNex.COLUMN_NAME_ROW_ID column instead; a
                // named column that does not exist fails at once.
                if (KeyFieldName != "")
                {
                    column = this._DataView.Table.Columns[KeyFieldName];
                    if (column == null)
                    {
                        throw new Exception("The primary key column name '" + KeyFieldName + "' is invalid or cannot be found.");
                    }
                }
                else
                {
                    // If this column is absent, column stays null. The failure then surfaces only
                    // in the loop below, as the load exception, and only when the view has rows.
                    column = this._DataView.Table.Columns[RensaNex.COLUMN_NAME_ROW_ID];
                }
                try
                {
                    this.list = new ArrayList();
                    for (index = 0; index < _DataView.Count; index++)
                    {
                        GridRow gr = new GridRow(_DataView[index]);
                        // DBNull gives "" here. Values are trimmed, so " 7 " and "7" give the same
                        // ID.
                        gr.RowID = this._DataView[index].Row[column.ColumnName].ToString().Trim();
                        gr.RowIndex = index;
                        this.list.Add(gr);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while loading is rethrown, keeping only the inner exception's
                    // message.
                    throw new Exception("Unable to load collection of rows. Exception Details:" + ex.Message);
                }
            }
        }

        public virtual GridRow this[string ID]
        {
            get
            {
                if (this.list == null)
                {
                    throw new Exception("The rows collection is empty.");
                }
                IEnumerator enumerator = this.list.GetEnumerator();
                // Scans in view order and returns the first match, so with duplicate IDs the later
                // rows cannot be reached by ID. The comparison is case-sensitive.
                while (enumerator.MoveNext())
                {
                    GridRow current = (GridRow) enumerator.Current;
                    if (current.RowID == ID)
                    {
                        return (GridRow) enumerator.Current;
                    }
                }
                throw new Exception("The row [" + ID + "] cannot be found.");
            }
        }

        public virtual GridRow this[int index]
        {
            get
            {
                if (this.list == null)
                {
                    throw new Exception("The rows collection is empty.");
                }
                // Checked here so that an out-of-range index gets this message rather than the
                // list's own exception.
                if ((index < 0) || (index >= this.list.Count))
                {
                    throw new Exception("The row [" + index.ToString() + "] cannot be found. Exception Details: The index must be non-negative and less than the size of the collection.");
                }
                try
                {
                    return (GridRow) this.list[index];
                }
                catch (Exception exception)
                {
                    throw new Exception("The row [" + index.ToString() + "] cannot be found. Exception Details: " + exception.Message);
                }
            }
        }

        public int Count
        {
            get
            {
                int count = 0;
                try
                {
                    // A null list throws here, and the catch turns that into the empty-collection
                    // message.
                    count = this.list.Count;
                }
                catch
                {
                    throw new Exception("The rows collection is empty.");
                }
                return count;
            }
        }
    }
}
