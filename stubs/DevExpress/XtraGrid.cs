// Stand-in for DevExpress: the grid control (XtraGrid), built on a WinForms DataGridView.
// Own code, written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts the main view: a DataGridView shows its rows and a footer strip below it shows the
    /// column summaries.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private BaseView mainView;
        private object dataSource;

        internal readonly DataGridView Tabela;
        internal readonly Control Rodape;

        public GridControl()
        {
            Tabela = new TabelaGrade(this);
            Tabela.Dock = DockStyle.Fill;
            Tabela.VirtualMode = true;
            Tabela.AllowUserToAddRows = false;
            Tabela.AllowUserToDeleteRows = false;
            Tabela.AllowUserToResizeRows = false;
            Tabela.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Tabela.MultiSelect = false;
            Tabela.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            Tabela.BackgroundColor = SystemColors.Window;
            Tabela.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Tabela.Click += (s, e) => OnClick(e);
            Rodape = new RodapeGrade(this) { Dock = DockStyle.Bottom, Visible = false };
            // The first control added is docked last, so the table fills what the footer leaves.
            Controls.Add(Tabela);
            Controls.Add(Rodape);
            Size = new Size(400, 200);
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null) value.GridControl = this;
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        /// <summary>A DataTable (shown through its DefaultView) or a list of objects.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                (mainView as GridView)?.DadosMudaram();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        private class TabelaGrade : DataGridView
        {
            private readonly GridControl grade;

            public TabelaGrade(GridControl grade)
            {
                this.grade = grade;
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                // While a cell editor is open the wheel is the editor's (it reaches the table
                // too, as the parent), so the rows do not scroll away from under it.
                if ((grade.mainView as GridView)?.ActiveEditor == null) base.OnMouseWheel(e);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                // Enter and Esc in a cell editor reach the table as dialog keys: they close the
                // editor (Enter writing its value) instead of moving to the next row.
                return (grade.mainView as GridView)?.TeclaEditor(keyData) == true || base.ProcessDialogKey(keyData);
            }
        }

        /// <summary>The footer: each column's summaries, under that column.</summary>
        private class RodapeGrade : Control
        {
            private readonly GridControl grade;

            public RodapeGrade(GridControl grade)
            {
                this.grade = grade;
                DoubleBuffered = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                (grade.mainView as GridView)?.DesenharRodape(e.Graphics, ClientRectangle);
            }
        }
    }

    /// <summary>A footer summary; its value is computed from the rows the view shows.</summary>
    public class GridSummaryItem
    {
        internal GridColumn Coluna;
        internal SummaryItemType Tipo;
        internal string Campo;
        internal string Formato;

        public object SummaryValue
        {
            get { return Coluna?.View?.Resumir(this); }
        }

        internal string Texto()
        {
            object valor = SummaryValue;
            return string.IsNullOrEmpty(Formato) ? Convert.ToString(valor) : string.Format(Formato, valor);
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            Tipo = summaryType;
            Campo = fieldName;
            Formato = displayFormat;
        }
    }

    public class GridColumnSummaryItemCollection
    {
        private readonly GridColumn coluna;
        internal readonly List<GridSummaryItem> Itens = new List<GridSummaryItem>();

        internal GridColumnSummaryItemCollection(GridColumn coluna)
        {
            this.coluna = coluna;
        }

        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            AddRange(new GridSummaryItem[] { item });
            return item;
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (var item in items)
            {
                item.Coluna = coluna;
                Itens.Add(item);
            }
            coluna.View?.Invalidar();
        }

        public void Clear()
        {
            Itens.Clear();
            coluna.View?.Invalidar();
        }
    }
}
