// Stand-in for DevExpress: grid views (XtraGrid.Views.Base and .Grid). Own code, written from
// the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MiniExcelLibs;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                Ligar();
            }
        }

        /// <summary>Starts showing the view once it is its control's MainView.</summary>
        internal abstract void Ligar();
    }

    public enum GridAnimationType { NeverAnimate, AnimateAllContent }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// These arguments carry nothing in this stub; DevExpress's carry the previous and the new
    /// focused row handles.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs { }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// These arguments carry nothing in this stub; DevExpress's carry the changed cell's column,
    /// row handle and new value.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs { }

    /// <summary>
    /// These arguments carry nothing in this stub, and no event here raises them; DevExpress's
    /// carry the column and value and let a handler set the display text.
    /// </summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs { }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>
    /// These arguments lack the cell value, display text and appearance that DevExpress's give a
    /// handler; only the column, row handle, bounds and drawing cache are passed.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, Rectangle bounds, GraphicsCache cache)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
            Cache = cache;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public Rectangle Bounds { get; }
        public GraphicsCache Cache { get; }

        /// <summary>Set by a handler that drew the cell itself.</summary>
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Shows the GridControl's data source. Rows are kept in the order shown, so a row handle is
    /// the row's position on screen (0 = top); values are read from and written to the source.
    /// </summary>
    public class GridView : BaseView, ISupportInitialize
    {
        private const int SemLinha = int.MinValue;   // the handle of "no row"

        private IList lista;                  // the source's rows (a DataView for a DataTable)
        private IBindingList avisos;          // the same list, when it reports its changes
        private PropertyDescriptorCollection campos = PropertyDescriptorCollection.Empty;
        private List<object> linhas = new List<object>();
        private readonly List<GridColumn> ordenacao = new List<GridColumn>();
        private int focada = SemLinha;
        private int rowHeight = -1;
        private GridControl ligado;           // the control whose table shows this view
        private bool sincronizando;           // set while the table is refilled by the view
        private TextEdit editor;
        private int linhaEditor;
        private GridColumn colunaEditor;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsView = new GridOptionsView(AplicarOpcoes);
            Appearance.HeaderPanel.Changed += (s, e) => AplicarOpcoes();
            Appearance.Row.Changed += (s, e) => AplicarOpcoes();
        }

        public event SelectionChangedEventHandler SelectionChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CancelEventHandler ShowingEditor;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseWheel;
        public event CellValueChangedEventHandler CellValueChanged;

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsImageLoad OptionsImageLoad { get; } = new GridOptionsImageLoad();
        public GridOptionsScrollAnnotations OptionsScrollAnnotations { get; } = new GridOptionsScrollAnnotations();

        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                Reconstruir();
            }
        }

        /// <summary>
        /// Stored but never read in this stub, so rows get no extra gap; in DevExpress a positive
        /// value adds a separator of that height between rows.
        /// </summary>
        public int RowSeparatorHeight { get; set; }

        public int RowCount
        {
            get { return linhas.Count; }
        }

        /// <summary>The focused row; the first one after binding, or "no row" when empty.</summary>
        public int FocusedRowHandle
        {
            get { return focada; }
            set
            {
                if (IsValidRowHandle(value)) Focar(value);
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                DataGridViewCell celula = ligado?.Tabela.CurrentCell;
                return celula != null ? Coluna(celula.ColumnIndex) : ColunasVisiveis().FirstOrDefault();
            }
        }

        /// <summary>The in-place editor while a cell is being edited, otherwise null.</summary>
        public BaseEdit ActiveEditor
        {
            get { return editor; }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < linhas.Count;
        }

        /// <summary>The value stored in the source (DBNull for an empty DataTable cell); null without a row.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            PropertyDescriptor campo = fieldName == null ? null : campos.Find(fieldName, false);
            if (campo == null || !IsValidRowHandle(rowHandle)) return null;
            return campo.GetValue(linhas[rowHandle]);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            PropertyDescriptor campo = column == null ? null : campos.Find(column.FieldName, false);
            if (campo == null || !IsValidRowHandle(rowHandle)) return;
            campo.SetValue(linhas[rowHandle], value);
            Invalidar();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
        }

        /// <summary>Recreates the columns from the data source, dropping earlier column settings.</summary>
        public void PopulateColumns()
        {
            CriarColunas();
            Recarregar();
        }

        /// <summary>Reads the rows from the source again and re-sorts them.</summary>
        public void RefreshData()
        {
            Recarregar();
        }

        public void ClearSorting()
        {
            foreach (var c in ordenacao) c.Ordem = ColumnSortOrder.None;
            ordenacao.Clear();
            Recarregar();
        }

        /// <summary>Sizes each visible column to its widest text, header included.</summary>
        public void BestFitColumns()
        {
            DataGridView t = ligado?.Tabela;
            Font cabecalho = Fonte(Appearance.HeaderPanel) ?? t?.ColumnHeadersDefaultCellStyle.Font ?? Control.DefaultFont;
            Font celula = Fonte(Appearance.Row) ?? t?.DefaultCellStyle.Font ?? Control.DefaultFont;
            foreach (var c in ColunasVisiveis())
            {
                int largura = TextRenderer.MeasureText(c.Caption, cabecalho).Width + 24;
                for (int i = 0; i < linhas.Count; i++)
                    largura = Math.Max(largura, TextRenderer.MeasureText(TextoCelula(i, c), celula).Width + 12);
                c.Width = largura;
            }
        }

        /// <summary>Writes the visible columns (captions as headers) and rows, in display order, to an .xlsx file.</summary>
        public void ExportToXlsx(string filePath)
        {
            var tabela = new DataTable();
            List<GridColumn> colunas = ColunasVisiveis();
            foreach (var c in colunas)
            {
                PropertyDescriptor campo = campos.Find(c.FieldName, false);
                Type tipo = campo == null ? typeof(string) : Nullable.GetUnderlyingType(campo.PropertyType) ?? campo.PropertyType;
                if (!(tipo.IsPrimitive || tipo == typeof(decimal) || tipo == typeof(DateTime))) tipo = typeof(string);
                tabela.Columns.Add(new DataColumn("C" + tabela.Columns.Count, tipo) { Caption = c.Caption });
            }
            for (int i = 0; i < linhas.Count; i++)
            {
                var valores = new object[colunas.Count];
                for (int k = 0; k < colunas.Count; k++)
                {
                    object valor = GetRowCellValue(i, colunas[k]) ?? DBNull.Value;
                    bool texto = tabela.Columns[k].DataType == typeof(string) && !(valor is DBNull);
                    valores[k] = texto ? Convert.ToString(valor) : valor;
                }
                tabela.Rows.Add(valores);
            }
            // The export here writes raw values through MiniExcel under the visible captions,
            // without the columns' display formats, appearances or summaries that DevExpress's
            // export carries.
            MiniExcel.SaveAs(filePath, tabela, overwriteFile: true);
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal override void Ligar()
        {
            GridControl grade = GridControl;
            if (grade == null || grade.MainView != this || ligado == grade) return;
            ligado = grade;
            DataGridView t = grade.Tabela;
            t.CellValueNeeded += (s, e) => e.Value = TextoCelula(e.RowIndex, Coluna(e.ColumnIndex));
            t.CellPainting += PintarCelula;
            // Only the user moves the focus from the table; when the table resets its current
            // cell by itself (as on showing), it is put back on the focused row. A click on a row
            // focuses it even when the table did not hold the keyboard focus.
            t.CurrentCellChanged += (s, e) =>
            {
                if (!sincronizando && t.CurrentCell != null && t.ContainsFocus) Focar(t.CurrentCell.RowIndex);
            };
            t.CellMouseDown += (s, e) =>
            {
                if (e.RowIndex >= 0) Focar(e.RowIndex);
            };
            t.HandleCreated += (s, e) => t.BeginInvoke((Action)(() =>
            {
                if (!t.IsDisposed) SincronizarCelula();
            }));
            // The table itself never edits: an editable cell gets a TextEdit over it instead.
            t.CellBeginEdit += (s, e) =>
            {
                e.Cancel = true;
                AbrirEditor(e.RowIndex, Coluna(e.ColumnIndex));
            };
            t.CellClick += (s, e) => AbrirEditor(e.RowIndex, Coluna(e.ColumnIndex));
            t.ColumnWidthChanged += (s, e) =>
            {
                if (!sincronizando) ((GridColumn)e.Column.Tag).Width = e.Column.Width;
            };
            t.Scroll += (s, e) =>
            {
                FecharEditor(true);
                grade.Rodape.Invalidate();
            };
            t.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            t.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            t.MouseWheel += (s, e) => MouseWheel?.Invoke(this, e);
            DadosMudaram();
        }

        /// <summary>The control's DataSource was set: read the new rows and focus the first.</summary>
        internal void DadosMudaram()
        {
            if (ligado == null) return;
            FecharEditor(false);
            if (avisos != null) avisos.ListChanged -= ListaMudou;
            object fonte = ligado.DataSource;
            lista = fonte is IListSource origem ? origem.GetList() : fonte as IList;
            avisos = lista as IBindingList;
            if (avisos != null) avisos.ListChanged += ListaMudou;
            LerCampos();
            if (Columns.Lista.Count == 0) CriarColunas();
            linhas = LerLinhas();
            Reconstruir();
            Focar(linhas.Count > 0 ? 0 : SemLinha);
        }

        internal void AdicionarColunas(GridColumn[] colunas)
        {
            foreach (var c in colunas)
            {
                c.View = this;
                Columns.Lista.Add(c);
                if (c.Ordem != ColumnSortOrder.None) ordenacao.Add(c);
            }
            List<GridColumn> visiveis = ColunasVisiveis();
            for (int i = 0; i < visiveis.Count; i++) visiveis[i].Posicao = i;
            Recarregar();
        }

        internal void PosicionarColuna(GridColumn coluna, int indice)
        {
            List<GridColumn> visiveis = ColunasVisiveis();
            visiveis.Remove(coluna);
            coluna.Posicao = -1;
            if (indice >= 0) visiveis.Insert(Math.Min(indice, visiveis.Count), coluna);
            for (int i = 0; i < visiveis.Count; i++) visiveis[i].Posicao = i;
            Reconstruir();
        }

        /// <summary>Sorts by the column too, after the columns already sorted (None takes it out).</summary>
        internal void Ordenar(GridColumn coluna, ColumnSortOrder ordem)
        {
            ordenacao.Remove(coluna);
            coluna.Ordem = ordem;
            if (ordem != ColumnSortOrder.None) ordenacao.Add(coluna);
            Recarregar();
        }

        /// <summary>
        /// Only Sum is computed in this stub, and every other summary type gives null; DevExpress
        /// also computes Count, Min, Max and Average.
        /// </summary>
        internal object Resumir(GridSummaryItem item)
        {
            if (item.Tipo != SummaryItemType.Sum) return null;
            string campo = string.IsNullOrEmpty(item.Campo) ? item.Coluna.FieldName : item.Campo;
            decimal soma = 0;
            for (int i = 0; i < linhas.Count; i++)
            {
                object valor = GetRowCellValue(i, campo);
                if (valor != null && !(valor is DBNull)) soma += Convert.ToDecimal(valor);
            }
            return soma;
        }

        internal void Invalidar()
        {
            ligado?.Tabela.Invalidate();
            ligado?.Rodape.Invalidate();
        }

        internal void DesenharRodape(Graphics g, Rectangle area)
        {
            DataGridView t = ligado.Tabela;
            Font fonte = t.DefaultCellStyle.Font ?? t.Font;
            g.DrawLine(SystemPens.ControlDark, area.Left, area.Top, area.Right, area.Top);
            foreach (DataGridViewColumn dc in t.Columns)
            {
                var textos = ((GridColumn)dc.Tag).Summary.Itens.Where(i => i.Tipo != SummaryItemType.None).Select(i => i.Texto()).ToList();
                Rectangle r = t.GetColumnDisplayRectangle(dc.Index, false);
                if (textos.Count == 0 || r.Width == 0) continue;
                TextRenderer.DrawText(g, string.Join(" ", textos), fonte, new Rectangle(r.X, area.Y, r.Width - 4, area.Height),
                    SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        private void ListaMudou(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    Invalidar();
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    LerCampos();
                    Invalidar();
                    break;
                default:
                    Recarregar();
                    break;
            }
        }

        private void LerCampos()
        {
            if (lista is ITypedList tipada)
            {
                campos = tipada.GetItemProperties(null);
                return;
            }
            Type tipo = lista?.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
            if ((tipo == null || tipo == typeof(object)) && lista != null && lista.Count > 0) tipo = lista[0].GetType();
            campos = tipo == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(tipo);
        }

        private void CriarColunas()
        {
            FecharEditor(false);
            foreach (var c in Columns.Lista)
            {
                c.View = null;
                c.ColunaTabela = null;
            }
            Columns.Lista.Clear();
            ordenacao.Clear();
            foreach (PropertyDescriptor campo in campos)
                Columns.Lista.Add(new GridColumn { FieldName = campo.Name, Posicao = Columns.Lista.Count, View = this });
        }

        /// <summary>The source's rows, stably sorted by the sorted columns.</summary>
        private List<object> LerLinhas()
        {
            var novas = new List<object>();
            if (lista != null)
                foreach (object item in lista) novas.Add(item);
            if (ordenacao.Count == 0) return novas;
            List<PropertyDescriptor> chaves = ordenacao.Select(c => campos.Find(c.FieldName, false)).ToList();
            List<int> indices = Enumerable.Range(0, novas.Count).ToList();
            indices.Sort((a, b) =>
            {
                for (int k = 0; k < chaves.Count; k++)
                {
                    if (chaves[k] == null) continue;
                    int r = Comparar(chaves[k].GetValue(novas[a]), chaves[k].GetValue(novas[b]));
                    if (r != 0) return ordenacao[k].Ordem == ColumnSortOrder.Descending ? -r : r;
                }
                return a.CompareTo(b);
            });
            return indices.Select(i => novas[i]).ToList();
        }

        private static int Comparar(object a, object b)
        {
            bool vazioA = a == null || a is DBNull, vazioB = b == null || b is DBNull;
            if (vazioA || vazioB) return vazioA == vazioB ? 0 : vazioA ? -1 : 1;
            if (a.GetType() == b.GetType() && a is IComparable comparavel) return comparavel.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private static object Chave(object item)
        {
            return item is DataRowView v ? v.Row : item;
        }

        /// <summary>Re-reads and re-sorts the rows, keeping the focus on the same row where it can.</summary>
        private void Recarregar()
        {
            object atual = IsValidRowHandle(focada) ? Chave(linhas[focada]) : null;
            int antiga = focada;
            linhas = LerLinhas();
            Reconstruir();
            int nova = atual == null ? -1 : linhas.FindIndex(l => Equals(Chave(l), atual));
            if (nova < 0) nova = linhas.Count == 0 ? SemLinha : Math.Min(Math.Max(antiga, 0), linhas.Count - 1);
            Focar(nova);
        }

        private void Focar(int nova)
        {
            if (nova == focada) return;
            focada = nova;
            SincronizarCelula();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
            if (nova >= 0) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        private List<GridColumn> ColunasVisiveis()
        {
            return Columns.Lista.Where(c => c.Posicao >= 0).OrderBy(c => c.Posicao).ToList();
        }

        private GridColumn Coluna(int indice)
        {
            DataGridView t = ligado?.Tabela;
            return t != null && indice >= 0 && indice < t.Columns.Count ? t.Columns[indice].Tag as GridColumn : null;
        }

        /// <summary>Refills the table's columns and rows from the view.</summary>
        private void Reconstruir()
        {
            DataGridView t = ligado?.Tabela;
            if (t == null) return;
            FecharEditor(true);
            sincronizando = true;
            try
            {
                t.RowCount = 0;
                t.Columns.Clear();
                foreach (var c in Columns.Lista) c.ColunaTabela = null;
                foreach (var c in ColunasVisiveis())
                {
                    // With programmatic sort mode and no header click handler, clicking a column
                    // header does not sort in this stub; DevExpress sorts by default on header
                    // click.
                    var dc = new DataGridViewTextBoxColumn { HeaderText = c.Caption, SortMode = DataGridViewColumnSortMode.Programmatic, Tag = c };
                    dc.Width = Math.Max(c.Width, dc.MinimumWidth);
                    dc.FillWeight = Math.Max(c.Width, 1);
                    dc.HeaderCell.SortGlyphDirection = c.Ordem == ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : c.Ordem == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                    c.ColunaTabela = dc;
                    t.Columns.Add(dc);
                }
                AplicarOpcoes();
                if (t.Columns.Count > 0) t.RowCount = linhas.Count;
            }
            finally
            {
                sincronizando = false;
            }
            SincronizarCelula();
            Invalidar();
        }

        /// <summary>Puts the table's current cell on the focused row.</summary>
        private void SincronizarCelula()
        {
            DataGridView t = ligado?.Tabela;
            if (t == null) return;
            sincronizando = true;
            try
            {
                if (focada >= 0 && focada < t.RowCount && t.Columns.Count > 0)
                {
                    if (t.CurrentCell == null || t.CurrentCell.RowIndex != focada)
                        t.CurrentCell = t[t.CurrentCell?.ColumnIndex ?? 0, focada];
                }
                else if (t.CurrentCell != null)
                    t.CurrentCell = null;
            }
            finally
            {
                sincronizando = false;
            }
        }

        private void AplicarOpcoes()
        {
            DataGridView t = ligado?.Tabela;
            if (t == null) return;
            t.RowHeadersVisible = OptionsView.ShowIndicator;
            t.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (rowHeight > 0) t.RowTemplate.Height = rowHeight;
            Aplicar(Appearance.HeaderPanel, t.ColumnHeadersDefaultCellStyle);
            Aplicar(Appearance.Row, t.DefaultCellStyle);
            if (!Appearance.HeaderPanel.BackColor.IsEmpty) t.EnableHeadersVisualStyles = false;
            ligado.Rodape.Height = (t.DefaultCellStyle.Font ?? t.Font).Height + 10;
            ligado.Rodape.Visible = OptionsView.ShowFooter;
            ligado.Rodape.Invalidate();
        }

        private static void Aplicar(AppearanceObject aparencia, DataGridViewCellStyle estilo)
        {
            Font fonte = Fonte(aparencia);
            if (fonte != null) estilo.Font = fonte;
            if (!aparencia.BackColor.IsEmpty) estilo.BackColor = aparencia.BackColor;
            if (!aparencia.ForeColor.IsEmpty) estilo.ForeColor = aparencia.ForeColor;
        }

        private static Font Fonte(AppearanceObject aparencia)
        {
            return aparencia.Options.UseFont ? aparencia.Font : null;
        }

        /// <summary>The text a cell shows: the value through the column's format and editor.</summary>
        private string TextoCelula(int linha, GridColumn coluna)
        {
            if (coluna == null) return "";
            object valor = GetRowCellValue(linha, coluna);
            string texto;
            // Picture columns show blank cells in this stub; DevExpress draws the image through
            // the column's picture editor.
            if (coluna.ColumnEdit is RepositoryItemPictureEdit) texto = "";
            else if (valor is DateTime data && coluna.DisplayFormat.FormatType == FormatType.None) texto = data.ToString("d");
            else texto = coluna.DisplayFormat.Format(valor);
            if (coluna.ColumnEdit is RepositoryItemTextEdit item && item.PasswordChar != '\0')
                texto = new string(item.PasswordChar, texto.Length);
            return texto;
        }

        private void PintarCelula(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            var args = new RowCellCustomDrawEventArgs(Coluna(e.ColumnIndex), e.RowIndex, e.CellBounds, new GraphicsCache(e.Graphics));
            CustomDrawCell(this, args);
            if (!args.Handled) e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentForeground);
            e.Handled = true;
        }

        private void AbrirEditor(int linha, GridColumn coluna)
        {
            if (coluna == null || coluna.ColunaTabela == null || !IsValidRowHandle(linha)) return;
            if (editor != null && linhaEditor == linha && colunaEditor == coluna) return;
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !coluna.OptionsColumn.AllowEdit || coluna.OptionsColumn.ReadOnly) return;
            FecharEditor(true);
            var cancelar = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancelar);
            if (cancelar.Cancel) return;
            DataGridView t = ligado.Tabela;
            object valor = GetRowCellValue(linha, coluna);
            // The stub always opens a plain TextEdit, whatever the column's ColumnEdit is;
            // DevExpress opens an editor of the repository item's own kind, such as a check box or
            // a picture editor.
            var ed = new TextEdit();
            ed.Text = valor is DBNull ? "" : Convert.ToString(valor);
            if (coluna.ColumnEdit is RepositoryItemTextEdit item) ed.Properties.PasswordChar = item.PasswordChar;
            ed.Bounds = t.GetCellDisplayRectangle(coluna.ColunaTabela.Index, linha, false);
            ed.KeyDown += (s, e) => e.Handled = TeclaEditor(e.KeyCode);
            ed.Leave += (s, e) => FecharEditor(true);
            editor = ed;
            linhaEditor = linha;
            colunaEditor = coluna;
            t.Controls.Add(ed);
            ed.Focus();
        }

        /// <summary>Enter closes the open cell editor writing its value, Esc without; true when it did.</summary>
        internal bool TeclaEditor(Keys tecla)
        {
            if (editor == null || tecla != Keys.Enter && tecla != Keys.Escape) return false;
            FecharEditor(tecla == Keys.Enter);
            ligado.Tabela.Focus();
            return true;
        }

        /// <summary>Closes the in-place editor, writing its text to the cell when asked and valid.</summary>
        private void FecharEditor(bool gravar)
        {
            TextEdit ed = editor;
            if (ed == null) return;
            editor = null;
            if (gravar && IsValidRowHandle(linhaEditor) && Converter(ed.Text, linhaEditor, colunaEditor, out object valor)
                && !Equals(valor, GetRowCellValue(linhaEditor, colunaEditor)))
                SetRowCellValue(linhaEditor, colunaEditor, valor);
            ed.Parent?.Controls.Remove(ed);
            ed.Dispose();
        }

        private bool Converter(string texto, int linha, GridColumn coluna, out object valor)
        {
            valor = null;
            PropertyDescriptor campo = campos.Find(coluna.FieldName, false);
            if (campo == null || campo.IsReadOnly) return false;
            Type tipo = Nullable.GetUnderlyingType(campo.PropertyType) ?? campo.PropertyType;
            if (texto.Length == 0)
            {
                if (Chave(linhas[linha]) is DataRow) valor = DBNull.Value;
                return valor != null || !campo.PropertyType.IsValueType || tipo != campo.PropertyType;
            }
            try
            {
                valor = Convert.ChangeType(texto, tipo, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        private readonly Action mudou;
        private bool showFooter;
        private bool showIndicator = true;
        private bool columnAutoWidth = true;

        internal GridOptionsView(Action mudou)
        {
            this.mudou = mudou;
        }

        /// <summary>
        /// Stored but never read in this stub, which has no group panel and no grouping; DevExpress
        /// shows the group panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowFooter
        {
            get { return showFooter; }
            set { showFooter = value; mudou(); }
        }

        public bool ShowIndicator
        {
            get { return showIndicator; }
            set { showIndicator = value; mudou(); }
        }

        public bool ColumnAutoWidth
        {
            get { return columnAutoWidth; }
            set { columnAutoWidth = value; mudou(); }
        }

        /// <summary>
        /// The animation settings here are stored without effect.
        /// </summary>
        public GridAnimationType AnimationType { get; set; }
        public WaitAnimationOptions WaitAnimationOptions { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowGroupExpandAnimation { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSortAnimation { get; set; } = DefaultBoolean.Default;
    }

    public class GridOptionsSelection
    {
        /// <summary>
        /// Stored but never read in this stub; in DevExpress, true gives the focused cell its own
        /// highlight within the focused row.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsImageLoad
    {
        public ImageContentAnimationType AnimationType { get; set; }
    }

    public class GridOptionsScrollAnnotations
    {
        public DefaultBoolean ShowSelectedRows { get; set; } = DefaultBoolean.Default;
    }
}
