// Stand-in for DevExpress: grid columns (XtraGrid.Columns). Own code, written from the
// project's callers.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a GridView: which field it shows, where and how.</summary>
    public class GridColumn
    {
        private string caption;
        private int width = 75;
        private RepositoryItem columnEdit;
        internal int Posicao = -1;      // visible index; -1 = hidden
        internal ColumnSortOrder Ordem;
        internal GridView View;
        internal DataGridViewColumn ColunaTabela;   // null while hidden

        public GridColumn()
        {
            Summary = new GridColumnSummaryItemCollection(this);
        }

        public string FieldName { get; set; } = "";

        /// <summary>The header text; the field name until one is given.</summary>
        public string Caption
        {
            get { return string.IsNullOrEmpty(caption) ? FieldName : caption; }
            set
            {
                caption = value;
                if (ColunaTabela != null) ColunaTabela.HeaderText = Caption;
            }
        }

        public bool Visible
        {
            get { return Posicao >= 0; }
            set
            {
                if (value != Visible) VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        /// <summary>Position among the visible columns; setting it moves the others along.</summary>
        public int VisibleIndex
        {
            get { return Posicao; }
            set
            {
                if (View == null) Posicao = value;
                else View.PosicionarColuna(this, value);
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                if (ColunaTabela != null && ColunaTabela.Width != value) ColunaTabela.Width = System.Math.Max(value, ColunaTabela.MinimumWidth);
                View?.Invalidar();
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return Ordem; }
            set
            {
                if (View == null) Ordem = value;
                else View.Ordenar(this, value);
            }
        }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public GridColumnSummaryItemCollection Summary { get; }

        /// <summary>The column's first summary; an empty one (value null) when it has none.</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                foreach (var item in Summary.Itens)
                    if (item is GridColumnSummaryItem c) return c;
                // This empty item is never added to Summary, so each read gives a new object and
                // anything set on it is lost. DevExpress keeps one item per column.
                return new GridColumnSummaryItem(SummaryItemType.None, FieldName, "") { Coluna = this };
            }
        }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set
            {
                columnEdit = value;
                View?.Invalidar();
            }
        }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>The view's columns in creation order; a name lookup gives null when absent.</summary>
    public class GridColumnCollection
    {
        private readonly GridView view;
        internal readonly List<GridColumn> Lista = new List<GridColumn>();

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[int index]
        {
            get { return Lista[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return Lista.Find(c => c.FieldName == fieldName); }
        }

        public void AddRange(GridColumn[] columns)
        {
            view.AdicionarColunas(columns);
        }
    }

    public class GridColumnSortInfoCollection
    {
        private readonly GridView view;

        internal GridColumnSortInfoCollection(GridView view)
        {
            this.view = view;
        }

        public void Add(GridColumn column, ColumnSortOrder sortOrder)
        {
            view.Ordenar(column, sortOrder);
        }

        public void Clear()
        {
            view.ClearSorting();
        }
    }
}
