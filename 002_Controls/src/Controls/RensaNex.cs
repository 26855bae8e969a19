namespace SyleTo.WebControls
{
    using SyleTo.WebControls.Common;
    using System;
    using System.Collections;
    using System.Data;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml.Serialization;

    public delegate void DataGridEventHandler(object sender, DataGridEventArgs e);

    public class DataGridEventArgs : EventArgs
    {
        private object _CommandArgument;
        private string _CommandCode;
        private bool _DataDirty;
        private object _ExtraData;
        private RensaNex _FormGrid;
        private bool _GetData;
        private int _PageIndex;
        private object _SimpleSelection;

        public DataGridEventArgs(object CommandArgument, int PageIndex, RensaNex FormGrid)
        {
            this._PageIndex = 0;
            this._GetData = true;
            this._CommandArgument = CommandArgument;
            this._PageIndex = PageIndex;
            this._FormGrid = FormGrid;
        }

        public DataGridEventArgs(object SimpleSelection)
        {
            this._PageIndex = 0;
            this._GetData = true;
            this._SimpleSelection = SimpleSelection;
        }

        public object CommandArgument
        {
            get
            {
                return this._CommandArgument;
            }
        }

        public string CommandCode
        {
            get
            {
                return this._CommandCode;
            }
            set
            {
                this._CommandCode = value;
            }
        }

        public bool DataDirty
        {
            get
            {
                return this._DataDirty;
            }
            set
            {
                this._DataDirty = value;
            }
        }

        public object ExtraData
        {
            get
            {
                return this._ExtraData;
            }
            set
            {
                this._ExtraData = value;
            }
        }

        public RensaNex FormGrid
        {
            get
            {
                return this._FormGrid;
            }
        }

        public bool GetData
        {
            get
            {
                return this._GetData;
            }
            set
            {
                this._GetData = value;
            }
        }

        public int PageIndex
        {
            get
            {
                return this._PageIndex;
            }
            set
            {
                this._PageIndex = value;
            }
        }

        public object SimpleSelection
        {
            get
            {
                return this._SimpleSelection;
            }
            set
            {
                this._SimpleSelection = value;
            }
        }
    }
    public class GridCellCollection
    {
        private const string CELL_NOT_FOUND = "The cell [{0}] cannot be found.";
        private ArrayList list;

        internal GridCellCollection(DataRowView _DataRowView)
        {
            if (_DataRowView != null)
            {
                DataRow _DataRow = _DataRowView.Row;
                this.list = new ArrayList(_DataRow.Table.Columns.Count - 2);
                try
                {
                    for (int i = 0; i < _DataRow.Table.Columns.Count; i++)
                    {
                        string columnName = _DataRow.Table.Columns[i].ColumnName;
                        if (((columnName != RensaNex.COLUMN_NAME_SORTABLE) && (columnName != RensaNex.COLUMN_NAME_ROW_ID)) && ((RensaNex.COLUMNS_DEFAULT == null) || (RensaNex.COLUMNS_DEFAULT.IndexOf(columnName) == -1)))
                        {
                            GridCell gridCell = new GridCell(_DataRow[columnName], columnName);
                            this.list.Add(gridCell);
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception("Unable to load collection of cells. Exception Details:" + exception.Message);
                }
            }
        }

        public GridCell this[string name]
        {
            get
            {
                if (this.list == null)
                {
                    throw new Exception("The cells collection is empty.");
                }
                IEnumerator enumerator = this.list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (((GridCell) enumerator.Current).ColumnName == name)
                    {
                        return (GridCell) enumerator.Current;
                    }
                }
                throw new Exception(string.Format("The cell [{0}] cannot be found.", name));
            }
        }

        public GridCell this[int index]
        {
            get
            {
                if (this.list == null)
                {
                    throw new Exception("The cells collection is empty.");
                }
                if ((index < 0) || (index >= this.list.Count))
                {
                    object[] args = new object[] { index.ToString() };
                    throw new Exception(string.Format("The cell [{0}] cannot be found. Exception Details: The index must be non-negative and less than the size of the collection.", args));
                }
                try
                {
                    return (GridCell) this.list[index];
                }
                catch (Exception exception)
                {
                    object[] objArray2 = new object[] { index.ToString() };
                    throw new Exception(string.Format("The cell [{0}] cannot be found. Exception Details: {1}", objArray2, exception.Message));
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
                    count = this.list.Count;
                }
                catch
                {
                    throw new Exception("The cells collection is empty.");
                }
                return count;
            }
        }
    }
}
