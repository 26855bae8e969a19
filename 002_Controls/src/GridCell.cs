/*
 * Pairs a value with the name of the column it belongs to.
 */
namespace SyleTo.WebControls
{
    public class GridCell
    {
        private string _ColumnName = "";
        private object _Value;

        public GridCell(object val, string name)
        {
            // With a null or empty name, neither argument is stored: ColumnName stays "" and Value
            // stays null until Value is set.
            if ((name != null) && (name != ""))
            {
                this._Value = val;
                this._ColumnName = name;
            }
        }

        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
        }

        public object Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }
    }
}
