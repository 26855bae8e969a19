/*
 * Represents one grid row, built either from a DataRowView or from a ready cell collection. It
 * carries a trimmed row ID, which starts as "", and a position index, which starts as -1.
 */
namespace SyleTo.WebControls
{
    using System;
    using System.ComponentModel;
    using System.Data;

    public class GridRow
    {
        private DataRowView _DataRowView;
        private GridCellCollection _Cells;
        private string _RowID = "";
        private int _RowIndex = -1;

        public GridRow(DataRowView _DataRowView)
        {
            this._DataRowView = _DataRowView;
        }

        public GridRow(GridCellCollection _GridCellCollection)
        {
            this._Cells = _GridCellCollection;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false), Browsable(false)]
        public GridCellCollection Cells
        {
            // Built from the DataRowView on first access and then cached. A row made from a cell
            // collection returns that collection; if that collection was null, one is built from
            // the absent row view.
            get
            {
                if (this._Cells == null)
                {
                    this._Cells = new GridCellCollection(this._DataRowView);
                }
                return this._Cells;
            }
        }

        public string RowID
        {
            get
            {
                return this._RowID;
            }
            set
            {
                // A null value throws on Trim.
                this._RowID = value.Trim();
            }
        }

        public int RowIndex
        {
            get
            {
                return this._RowIndex;
            }
            set
            {
                this._RowIndex = value;
            }
        }
    }
}
