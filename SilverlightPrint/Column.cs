using System.Collections.Generic;

namespace SilverlightPrint
{
    /// <summary>
    /// One report column: Header names the item property it shows; Columns holds the columns
    /// grouped under it (empty for a plain column, see TreeHelper.LayerCount).
    /// </summary>
    public class Column
    {
        public Column()
        {
            this.Columns = new List<Column>();
        }

        public string Header { get; set; }

        public List<Column> Columns { get; set; }
    }
}
