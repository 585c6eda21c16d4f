/*
 * Builds the daily target breakdown shown in gridViewPesos, and fills comparison fields for the
 * same month in earlier years. btnD2_Click turns the per-day percentages in gridViewSugestao into
 * a list of dated weights for the month chosen in dateEditMeta and binds that list to
 * gridControlPesos. inserirValorGridMeta multiplies each weight by the target focused in
 * gridViewMetas and rebinds the grid to a DataTable with a VALOR_DIA column.
 * btnOkConsideraOutraUND_Click queries Oracle for the net sales and average ticket of up to two
 * other units, one and two years back. These methods share splashScreenManager1 and the form
 * cursor, and restore both when they exit.
 */
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmParametros : XtraForm
    {
        //chamar sempre que gridControlPesos.DataSource estiver mudando
        private void inserirValorGridMeta()
        {
            // Recomputes VALOR_DIA as target × weight for every row of gridControlPesos, then
            // reapplies the column layout. The first call after btnD2_Click finds the bound list
            // and replaces it with a new DataTable. Later calls find that DataTable and update its
            // rows in place, so the value column follows edits to MTA_PESO or a newly focused
            // target. The finally block runs on every exit, including the early return for an
            // empty source, so the cursor and the wait form are restored in every case.
            try
            {
                //meta, informada em reais
                object dataSource = gridControlPesos.DataSource;

                // This is reached, for example, when a gridViewSugestao edit arrives before
                // btnD2_Click has bound any weights, because that edit event also calls this
                // method.
                if (dataSource == null)
                {
                    MessageBox.Show("DataSource está vazio.");
                    return;
                }

                // The target comes from the row focused in gridViewMetas, and a null cell counts
                // as 0, which makes every VALOR_DIA zero. With a target of 30000 and a weight of
                // 0.05, the day's value is 1500.
                decimal meta = Convert.ToDecimal(gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "MTA_META") ?? 0);

                //verifica o tipo de objeto
                if (dataSource is IEnumerable<object> list)
                {
                    //criar datatable
                    DataTable dataTable = new DataTable();

                    //colunas
                    dataTable.Columns.Add("MTA_DATA", typeof(DateTime));
                    // DiaSemana is carried over from the list so that the column ordering and
                    // captions further down can still find it after the table replaces the list.
                    dataTable.Columns.Add("DiaSemana", typeof(string));
                    dataTable.Columns.Add("MTA_PESO", typeof(decimal));
                    dataTable.Columns.Add("VALOR_DIA", typeof(decimal));

                    //popula a dataTable
                    foreach (var item in list)
                    {
                        //acessa os valores
                        var mtaData = item.GetType().GetProperty("MTA_DATA")?.GetValue(item);
                        // Properties are read by reflection, so any item type that exposes
                        // MTA_DATA, DiaSemana and MTA_PESO works. A property the type lacks yields
                        // null instead of throwing.
                        var diaSemana = item.GetType().GetProperty("DiaSemana")?.GetValue(item);
                        var mtaPeso = item.GetType().GetProperty("MTA_PESO")?.GetValue(item);

                        // Items with no date or no weight are left out of the new table entirely.
                        if (mtaData != null && mtaPeso != null)
                        {
                            // Convert.ToDateTime and Convert.ToDecimal throw on values they cannot
                            // convert. The outer catch then shows the message, and the grid keeps
                            // its previous source.
                            DateTime data = Convert.ToDateTime(mtaData);
                            decimal peso = Convert.ToDecimal(mtaPeso);

                            //calcula VALOR_DIA
                            decimal valorDia = meta * peso;

                            //cria nova linha
                            DataRow novaLinha = dataTable.NewRow();
                            novaLinha["MTA_DATA"] = data;
                            novaLinha["DiaSemana"] = diaSemana;
                            novaLinha["MTA_PESO"] = peso;
                            // Weights are fractions of the month, so target × weight is an amount
                            // in the target's currency. A weight of 1 would carry the whole target
                            // on one day.
                            novaLinha["VALOR_DIA"] = valorDia;

                            //adiciona a linha a dataTable
                            dataTable.Rows.Add(novaLinha);
                        }
                    }
                    //atribui o DataTable ao GridControl e configura as colunas
                    gridControlPesos.DataSource = dataTable;
                    // PopulateColumns discards the old columns and builds one per DataTable
                    // column, so the VALOR_DIA settings below must come after it.
                    gridViewPesos.PopulateColumns();

                    //VALOR_DIA
                    GridColumn col = gridViewPesos.Columns["VALOR_DIA"];
                    col.Caption = "Valor do Dia";
                    col.DisplayFormat.FormatType = FormatType.Numeric;
                    col.DisplayFormat.FormatString = "c2";
                    // The value is derived from the target and the weight, so it is read-only
                    // here. It changes only when MTA_PESO or the focused target changes and this
                    // method runs again.
                    col.OptionsColumn.AllowEdit = false;
                }
                //se o objeto for um DataTable (já tem colunas prontas)
                else if (dataSource is DataTable originalDataTable)
                {
                    //usa o DataTable existente
                    DataTable dataTable = gridControlPesos.DataSource as DataTable;

                    if (dataTable == null)
                    {
                        dataTable = new DataTable();
                        dataTable.Columns.Add("MTA_DATA", typeof(DateTime));
                        dataTable.Columns.Add("MTA_PESO", typeof(decimal));
                        dataTable.Columns.Add("VALOR_DIA", typeof(decimal));

                        gridControlPesos.DataSource = dataTable;
                    }
                    else
                    {
                        //verifica se a coluna VALOR_DIA existe
                        if (!dataTable.Columns.Contains("VALOR_DIA"))
                        {
                            // The column is added the first time a DataTable reaches this branch
                            // without it; later calls reuse it.
                            dataTable.Columns.Add("VALOR_DIA", typeof(decimal));
                        }
                    }
                    //popula o DataTable
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // A null weight counts as 0, so that row's value becomes 0 instead of the
                        // conversion failing.
                        decimal peso = row.IsNull("MTA_PESO") ? 0 : Convert.ToDecimal(row["MTA_PESO"]);

                        // Rows are updated in place, so edits already made to MTA_PESO in this
                        // table feed directly into the new values.
                        row["VALOR_DIA"] = meta * peso;
                    }
                    //popula as colunas
                    gridControlPesos.DataSource = dataTable;
                    // Columns are rebuilt here as well, which is why the caption and format of
                    // VALOR_DIA are set again after this call.
                    gridViewPesos.PopulateColumns();

                    //VALOR_DIA
                    GridColumn col = gridViewPesos.Columns["VALOR_DIA"];
                    // This branch captions the column differently from the list branch. The
                    // caption shown therefore depends on which kind of source was bound when the
                    // method ran.
                    col.Caption = "Meta R$";
                    col.DisplayFormat.FormatType = FormatType.Numeric;
                    col.DisplayFormat.FormatString = "c2";
                    col.OptionsColumn.AllowEdit = false;
                }
                //refresh
                gridViewPesos.RefreshData();

                //autosize
                gridViewPesos.BestFitColumns();

                //depois de popular os dados, alterar as configurações das colunas
                gridViewPesos.Columns["DiaSemana"].VisibleIndex = 0;
                // These statements look columns up by field name. A source lacking any of
                // DiaSemana, MTA_DATA, MTA_PESO or VALOR_DIA makes them throw, and the outer catch
                // reports the error.
                gridViewPesos.Columns["MTA_DATA"].VisibleIndex = 1;
                gridViewPesos.Columns["MTA_PESO"].VisibleIndex = 2;

                //definir larguras personalizadas (ajuste se necessário)
                gridViewPesos.Columns["DiaSemana"].Width = 50;    //Largura para "Dia da Semana"
                // These fixed widths are applied after BestFitColumns, so they replace the fitted
                // widths for these four columns.
                gridViewPesos.Columns["MTA_DATA"].Width = 100;     //Largura para "Data"
                gridViewPesos.Columns["MTA_PESO"].Width = 75;     //Largura para "Peso"
                gridViewPesos.Columns["VALOR_DIA"].Width = 100;    //Largura para "Valor do Dia"

                //ativar rodapé
                gridViewPesos.OptionsView.ShowFooter = true;

                //cabeçalhos
                gridViewPesos.Columns["MTA_DATA"].Caption = "Data";
                gridViewPesos.Columns["DiaSemana"].Caption = "Dia";
                gridViewPesos.Columns["MTA_PESO"].Caption = "Peso %";

                //configurar o formato percentual para MTA_PESO
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatType = FormatType.Numeric;
                // p2 multiplies by 100 for display, so a stored 0.05 shows as 5.00%. Weights must
                // therefore be kept as fractions, not as whole percentages.
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatString = "p2";  //! p2 é para formato percentual com 2 casas decimais

                //soma MTA_PESO
                gridViewPesos.Columns["MTA_PESO"].Summary.Clear();
                // Summaries are cleared before each Add so that repeated calls leave a single
                // footer total. Weights summing to 1 show as 100.00%.
                gridViewPesos.Columns["MTA_PESO"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "MTA_PESO", "{0:P2}");

                //soma VALOR_DIA
                gridViewPesos.Columns["VALOR_DIA"].Summary.Clear();
                // The footer total of VALOR_DIA equals the target times the weight total, so it
                // matches the target only when the weights add up to 1.
                gridViewPesos.Columns["VALOR_DIA"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "VALOR_DIA", "{0:C2}");

                //bloquear edição de colunas DiaSemana e MTA_DATA
                gridViewPesos.Columns["DiaSemana"].OptionsColumn.AllowEdit = false;
                // Together with the steps below, this leaves MTA_PESO as the only editable column,
                // and it is the one input that feeds VALOR_DIA.
                gridViewPesos.Columns["MTA_DATA"].OptionsColumn.AllowEdit = false;

                //permitir edição na coluna MTA_PESO
                gridViewPesos.Columns["MTA_PESO"].OptionsColumn.AllowEdit = true;

                //bloquear edição na coluna VALOR_DIA
                gridViewPesos.Columns["VALOR_DIA"].OptionsColumn.AllowEdit = false;
            }
            catch (Exception ex)
            {
                //reset cursor
                this.Cursor = Cursors.Default;

                //close splash
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                //MsgBox
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                //reset cursor
                this.Cursor = Cursors.Default;

                //close splash
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Looks up net sales and average ticket for the same calendar month one and two years
        /// before the date in dateEditMeta, each for the unit code typed in its own box, and writes
        /// them into the comparison fields. Each lookup runs only when its unit box has text, uses
        /// its own connection and has its own catch, so a failure in the first still lets the
        /// second run. The code 9999 in txtMetaCodUnd skips both lookups but still reaches
        /// atualizaGraficoMeta.
        /// </summary>
        private void btnOkConsideraOutraUND_Click(object sender, EventArgs e)
        {
            try
            {
                //verifica se o txtMetaCodUnd tem conteúdo
                if (txtMetaCodUnd.Text != "" && dateEditMeta.Text != "")
                {
                    //inicia splash
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();

                    // Any wait form already visible is closed first, so ShowWaitForm is never
                    // called while another wait form is open.
                    splashScreenManager1.ShowWaitForm();

                    //se aplica a todas as unidades, pular a rotina
                    if (txtMetaCodUnd.Text == "9999")
                    {
                        //apenas para limpar as variáveis do txtMetaCodUnd
                    }
                    else
                    {
                        // string de conexão
                        string connString = Conexao.getconnString("OracleProton");

                        //data de referência
                        DateTime dataInicial = dateEditMeta.DateTime;

                        //verifica o mês e ano da data informada
                        DateTime mesAnoAnterior = new DateTime(dataInicial.Year, dataInicial.Month, 1).AddYears(-1);
                        // The window ends on the last day of the month, found as the start plus
                        // one month minus one day. A February window in a leap year therefore ends
                        // on the 29th, and a March window on the 31st. Both bounds are date-only
                        // values passed to BETWEEN.
                        DateTime mesAnoAnteriorFim = mesAnoAnterior.AddMonths(1).AddDays(-1);

                        //verifica o mês e 2 anos da data infomarda
                        DateTime mes2AnosAntes = new DateTime(dataInicial.Year, dataInicial.Month, 1).AddYears(-2);
                        // The same calculation is done two years back, so both windows cover the
                        // same calendar month as the selected date.
                        DateTime mes2AnosAntesFim = mes2AnosAntes.AddMonths(1).AddDays(-1);

                        //se txtMetaCodUnd1Ano informado
                        if (txtMetaCodUnd1Ano.Text != "")
                        {
                            //SQL 1
                            // coluna TPED_VALOR_TOTAL_PEDIDO é o valor total do pedido que inclui os itens somados e os acréscimos (fretes, seguros, despesas acessórias), o TMOV_VALOR_TOTAL é o movimento de baixa de devolução da venda
                            //então o valor total da venda seria - o total do movimento da venda menos o total de devolução TMOV_VALOR_TOTAL
                            string query1Ano = @"SELECT
                                            NVL(tund.TUND_FANTASIA, 'Unidade Não Encontrada') AS TUND_FANTASIA,
                                            NVL(data.TOTAL, 0) AS TOTAL,
                                            NVL(ROUND(data.TOTAL / NULLIF(data.QNT, 0), 2), 0) AS TKT
                                        FROM
                                            (SELECT TUND_FANTASIA FROM TUND_UNIDADE WHERE TUND_UNIDADE_PK = :unidade) tund LEFT JOIN
                                            (
                                            SELECT
                                                SUM(TPED_VALOR_TOTAL_PEDIDO) - NVL(
                                                    (
                                                    SELECT
                                                        SUM(TMOV_VALOR_TOTAL)
                                                    FROM
                                                        TMOV_EXTRA
                                                    WHERE
                                                        TMOV_EXTRA.TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK
                                                        AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC'
                                                        AND TMOV_ESTADO_MOVIMENTACAO = 'CL'
                                                        AND TMOV_APENAS_IMPRESSAO = 'N'
                                                        AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :dataInicio AND :dataFim ),
                                                    0
                                                ) AS TOTAL,
                                                SUM(TPED_NUMERO_PEDIDO_PK) AS QNT 
                                            FROM
                                                (
                                                SELECT
                                                    TPED_UNIDADE_FK_PK,
                                                    SUM(TPED_VALOR_TOTAL_PEDIDO) AS TPED_VALOR_TOTAL_PEDIDO,
                                                    COUNT(TPED_NUMERO_PEDIDO_PK) AS TPED_NUMERO_PEDIDO_PK
                                                FROM
                                                    TPED_PEDIDO_VENDA
                                                WHERE
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN :dataInicio AND :dataFim AND TPED_STATUS_PEDIDO = 'MA'
                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                GROUP BY
                                                    TPED_UNIDADE_FK_PK
                                                UNION ALL
                                                SELECT
                                                    TPED_UNIDADE_FK_PK,
                                                    SUM(TPED_VALOR_TOTAL_PEDIDO) AS TPED_VALOR_TOTAL_PEDIDO,
                                                    COUNT(TPED_NUMERO_PEDIDO_PK) AS TPED_NUMERO_PEDIDO_PK
                                                FROM
                                                    TPED_HISTORICO_VENDA
                                                WHERE
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN :dataInicio AND :dataFim AND TPED_STATUS_PEDIDO = 'MA'
                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                GROUP BY
                                                    TPED_UNIDADE_FK_PK
                                                ) GROUP BY TPED_UNIDADE_FK_PK
                                            ) data
                                        ON 1=1";

                            // Execução da consulta
                            using (OracleConnection conn = new OracleConnection(connString))
                            {
                                // The query returns one row whenever the unit code exists in
                                // TUND_UNIDADE, because the name subquery is the left side of a
                                // LEFT JOIN ON 1=1. With no sales in the window, TOTAL and TKT
                                // come back as 0. With an unknown code the left side is empty, no
                                // row comes back, and the else branch below reports that nothing
                                // was found.
                                try
                                {
                                    conn.Open();
                                    using (OracleCommand cmd = new OracleCommand(query1Ano, conn))
                                    {
                                        // Binding by name is needed because :unidade, :dataInicio
                                        // and :dataFim each appear more than once in the SQL.
                                        // Positional binding would expect one parameter per
                                        // placeholder.
                                        cmd.BindByName = true;
                                        // The unit code is passed as text, exactly as typed.
                                        cmd.Parameters.Add("unidade", OracleDbType.Varchar2).Value = txtMetaCodUnd1Ano.Text;
                                        cmd.Parameters.Add("dataInicio", OracleDbType.Date).Value = mesAnoAnterior.Date;
                                        cmd.Parameters.Add("dataFim", OracleDbType.Date).Value = mesAnoAnteriorFim.Date;

                                        using (OracleDataReader reader = cmd.ExecuteReader())
                                        {
                                            if (reader.Read())
                                            {
                                                // Verifica se os valores não são nulos
                                                decimal totalVenda = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1);
                                                // Column 0, the unit name, is not read. TKT is TOTAL
                                                // divided by the order count and rounded to 2
                                                // places, so 10000 over 40 orders gives 250.00.
                                                // NULLIF turns a zero count into NULL, and NVL then
                                                // yields 0.
                                                decimal tkt = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2);

                                                // label
                                                chkTotal1Ano.Text = mesAnoAnterior.ToString("MMM/yyyy") + " - Und:" + txtMetaCodUnd1Ano.Text;

                                                //populando interface
                                                txtMetaVenda1Ano.Text = totalVenda.ToString("C");
                                                // Like the month name in the label, these amounts
                                                // follow the current culture's formatting, here its
                                                // currency format.
                                                txtTkt1Ano.Text = tkt.ToString("C");
                                            }
                                            else
                                            {
                                                //reset cursor
                                                this.Cursor = Cursors.Default;

                                                //close splash
                                                if (splashScreenManager1.IsSplashFormVisible)
                                                    splashScreenManager1.CloseWaitForm();

                                                // Caso não encontre dados
                                                chkTotal1Ano.Text = string.Empty;
                                                // The fields are cleared so that values from an
                                                // earlier unit or month are not left beside the
                                                // warning.
                                                txtMetaVenda1Ano.Text = string.Empty;
                                                txtTkt1Ano.Text = string.Empty;

                                                // The wait form is closed before the warning so the
                                                // message is not hidden behind it. The second lookup
                                                // and the chart refresh still run afterwards.
                                                XtraMessageBox.Show("Nenhum resultado encontrado em " + mesAnoAnterior.ToString("MM/yyyy") + ". ",
                                                                    "Aviso",
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //reset cursor
                                    this.Cursor = Cursors.Default;

                                    //close splash
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();

                                    // A database failure is reported and handled here, so control
                                    // continues to the second lookup and to atualizaGraficoMeta
                                    // instead of reaching the outer catch.
                                    XtraMessageBox.Show("Erro ao acessar o banco de dados: " + ex.Message,
                                                        "Erro",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                                }
                            }
                        }

                        //se txtMetaCodUnd2Anos informado
                        if (txtMetaCodUnd2Anos.Text != "")
                        {
                            // This is the same SQL text as query1Ano; only the unit code and the
                            // two-years-back window bound below differ. A change made to one query
                            // is not picked up by the other.
                            string query2Anos = @"SELECT
                                            NVL(tund.TUND_FANTASIA, 'Unidade Não Encontrada') AS TUND_FANTASIA,
                                            NVL(data.TOTAL, 0) AS TOTAL,
                                            NVL(ROUND(data.TOTAL / NULLIF(data.QNT, 0), 2), 0) AS TKT
                                        FROM
                                            (SELECT TUND_FANTASIA FROM TUND_UNIDADE WHERE TUND_UNIDADE_PK = :unidade) tund LEFT JOIN
                                            (
                                            SELECT
                                                SUM(TPED_VALOR_TOTAL_PEDIDO) - NVL(
                                                    (
                                                    SELECT
                                                        SUM(TMOV_VALOR_TOTAL)
                                                    FROM
                                                        TMOV_EXTRA
                                                    WHERE
                                                        TMOV_EXTRA.TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK
                                                        AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC'
                                                        AND TMOV_ESTADO_MOVIMENTACAO = 'CL'
                                                        AND TMOV_APENAS_IMPRESSAO = 'N'
                                                        AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :dataInicio AND :dataFim ),
                                                    0
                                                ) AS TOTAL,
                                                SUM(TPED_NUMERO_PEDIDO_PK) AS QNT 
                                            FROM
                                                (
                                                SELECT
                                                    TPED_UNIDADE_FK_PK,
                                                    SUM(TPED_VALOR_TOTAL_PEDIDO) AS TPED_VALOR_TOTAL_PEDIDO,
                                                    COUNT(TPED_NUMERO_PEDIDO_PK) AS TPED_NUMERO_PEDIDO_PK
                                                FROM
                                                    TPED_PEDIDO_VENDA
                                                WHERE
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN :dataInicio AND :dataFim AND TPED_STATUS_PEDIDO = 'MA'
                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                GROUP BY
                                                    TPED_UNIDADE_FK_PK
                                                UNION ALL
                                                SELECT
                                                    TPED_UNIDADE_FK_PK,
                                                    SUM(TPED_VALOR_TOTAL_PEDIDO) AS TPED_VALOR_TOTAL_PEDIDO,
                                                    COUNT(TPED_NUMERO_PEDIDO_PK) AS TPED_NUMERO_PEDIDO_PK
                                                FROM
                                                    TPED_HISTORICO_VENDA
                                                WHERE
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN :dataInicio AND :dataFim AND TPED_STATUS_PEDIDO = 'MA'
                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                GROUP BY
                                                    TPED_UNIDADE_FK_PK
                                                ) GROUP BY TPED_UNIDADE_FK_PK
                                            ) data
                                        ON 1=1";

                            // Execução da consulta
                            using (OracleConnection conn = new OracleConnection(connString))
                            {
                                try
                                {
                                    conn.Open();
                                    using (OracleCommand cmd = new OracleCommand(query2Anos, conn))
                                    {
                                        cmd.BindByName = true;
                                        cmd.Parameters.Add("unidade", OracleDbType.Varchar2).Value = txtMetaCodUnd2Anos.Text;
                                        cmd.Parameters.Add("dataInicio", OracleDbType.Date).Value = mes2AnosAntes.Date;
                                        cmd.Parameters.Add("dataFim", OracleDbType.Date).Value = mes2AnosAntesFim.Date;

                                        using (OracleDataReader reader = cmd.ExecuteReader())
                                        {
                                            // As in the first lookup, no row means the unit code
                                            // was not found in TUND_UNIDADE.
                                            if (reader.Read())
                                            {
                                                // Verifica se os valores não são nulos
                                                decimal totalVenda = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1);
                                                decimal tkt = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2);

                                                // label
                                                chkTotal2Anos.Text = mes2AnosAntes.ToString("MMM/yyyy") + " - Und:" + txtMetaCodUnd2Anos.Text;

                                                //populando interface
                                                txtMetaVenda2Anos.Text = totalVenda.ToString("C");
                                                // These fields are filled only from a returned row.
                                                // If the query throws, they keep their earlier
                                                // contents, because the catch does not clear them;
                                                // the same holds for the first lookup.
                                                txtTkt2Anos.Text = tkt.ToString("C");
                                            }
                                            else
                                            {
                                                //reset cursor
                                                this.Cursor = Cursors.Default;

                                                //close splash
                                                if (splashScreenManager1.IsSplashFormVisible)
                                                    splashScreenManager1.CloseWaitForm();

                                                // Caso não encontre dados
                                                chkTotal2Anos.Text = string.Empty;
                                                txtMetaVenda2Anos.Text = string.Empty;
                                                txtTkt2Anos.Text = string.Empty;

                                                // The end date falls in the same month as the start,
                                                // so either date gives the same MM/yyyy text.
                                                XtraMessageBox.Show("Nenhum resultado encontrado em " + mes2AnosAntesFim.ToString("MM/yyyy") + ". ",
                                                                    "Aviso",
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //reset cursor
                                    this.Cursor = Cursors.Default;

                                    //close splash
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();

                                    // As in the first lookup, the error is handled here, and the
                                    // chart refresh further down still runs.
                                    XtraMessageBox.Show("Erro ao acessar o banco de dados: " + ex.Message,
                                                        "Erro",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                                }
                            }
                        }
                    }

                    //atualizar interface
                    atualizaGraficoMeta();
                }
                else
                {
                    //MsgBox
                    XtraMessageBox.Show("Campos requeridos não preenchidos.", "Erro", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                //reset cursor
                this.Cursor = Cursors.Default;

                //close splash
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                //MsgBox
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                //reset cursor
                this.Cursor = Cursors.Default;

                //close splash
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Editing a suggestion refreshes the chart first, then recomputes VALOR_DIA from the
        /// current target and the weights already bound to gridControlPesos. The edited suggestion
        /// is not copied into those weights until btnD2_Click rebuilds them.
        /// </summary>
        private void gridViewSugestao_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            //atualizar interface
            atualizaGraficoMeta();
            // If no weights are bound yet, this call shows the empty-source message.
            inserirValorGridMeta();
        }

        private void gridViewPesos_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
        }

        private void gridViewPesos_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
        }

        private void gridViewPesos_ShownEditor(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the month's daily weights from gridViewSugestao. Each suggestion date is moved
        /// into the year chosen in dateEditMeta and shifted one day forward, and only rows that
        /// land in the chosen month are kept, with their PERCENTUAL_DO_DIA. The last grid row's
        /// weight is then added once more, dated the first of the month. The list is bound to
        /// gridControlPesos, laid out and passed to the chart; VALOR_DIA appears only when
        /// inserirValorGridMeta runs later.
        /// </summary>
        private void btnD2_Click(object sender, EventArgs e)
        {
            // EditValue is cast directly to DateTime, so an empty editor throws and the catch
            // shows the exception's message. The year and month are then read back from the
            // formatted date.
            try
            {
                //obter yyyymm inserido pelo usuário
                if (!int.TryParse(((DateTime)this.dateEditMeta.EditValue).ToString("yyyy"), out int ano))
                {
                    MessageBox.Show("Informe um ano válido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!int.TryParse(((DateTime)this.dateEditMeta.EditValue).ToString("MM"), out int mes) || mes < 1 || mes > 12)
                {
                    MessageBox.Show("Informe um mês válido (1 a 12).", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //lista para armazenar os resultados
                var resultados = new List<PesoPercentual>();

                //iterar pelas linhas do gridViewSugestao
                int rowCount = gridViewSugestao.RowCount;
                // Every row of the view is visited in row-handle order, and rows whose date or
                // weight cell is null are skipped.
                for (int rowHandle = 0; rowHandle < rowCount; rowHandle++)
                {
                    var dataObj = gridViewSugestao.GetRowCellValue(rowHandle, "TPED_DATA_EMISSAO");
                    // TPED_DATA_EMISSAO is turned into text and parsed again with
                    // DateTime.TryParse, so its text must be readable in the current culture. Rows
                    // that fail to parse are skipped without any message.
                    var pesoObj = gridViewSugestao.GetRowCellValue(rowHandle, "PERCENTUAL_DO_DIA");

                    //verifica se os valores são válidos
                    if (dataObj == null || pesoObj == null)
                        continue;

                    //tentar obter a data
                    if (DateTime.TryParse(dataObj.ToString(), out DateTime dataSugestao))
                    {
                        // The weight is kept as text and later parsed with decimal.Parse under the
                        // current culture. A value that does not parse throws and aborts the whole
                        // build through the catch.
                        string peso = pesoObj.ToString();

                        // With March selected, a suggestion dated 10/03 becomes 11/03 and is kept,
                        // while 31/03 becomes 01/04 and is dropped. Counting from day 1 lets a
                        // 29/02 row meet a common year: it lands in March and is dropped too.
                        DateTime novaData = new DateTime(ano, dataSugestao.Month, 1).AddDays(dataSugestao.Day);

                        //verificar se a nova data pertence ao mês especificado
                        if (novaData.Month == mes)
                        {
                            //adicionar à lista de resultados
                            resultados.Add(new PesoPercentual
                            {
                                MTA_DATA = novaData,
                                MTA_PESO = decimal.Parse(peso)
                            });
                        }
                    }
                }
                //caso tenha rowCount, obter último registro do gridViewSugestao
                if (rowCount > 0)
                {
                    // The last row is read again after the loop, regardless of whether the loop
                    // kept it. Its weight can therefore appear in the list twice: once under its
                    // shifted date, if that fell in the month, and once more here.
                    var dataObj = gridViewSugestao.GetRowCellValue(rowCount - 1, "TPED_DATA_EMISSAO");
                    var pesoObj = gridViewSugestao.GetRowCellValue(rowCount - 1, "PERCENTUAL_DO_DIA");

                    // The row's date only has to parse. Its weight is used, and the entry is dated
                    // the first of the selected month whatever the row's own date was.
                    if (dataObj != null && pesoObj != null && DateTime.TryParse(dataObj.ToString(), out DateTime ultimaData))
                    {
                        string peso = pesoObj.ToString();

                        //construir a data com o ano e mês fornecidos, no primeiro dia do mês
                        DateTime novaData = new DateTime(ano, mes, 1);

                        //verificar se a nova data pertence ao mês especificado
                        if (novaData.Month == mes)
                        {
                            //adicionar o último valor ao final da lista de resultados
                            resultados.Add(new PesoPercentual
                            {
                                MTA_DATA = novaData,
                                MTA_PESO = decimal.Parse(peso)
                            });
                        }
                    }
                }
                //atribui os resultados ao gridControlPesos - proporcional aos dias validos do mes
                gridControlPesos.DataSource = resultados;
                // PopulateColumns builds columns from the list item's properties, and the name
                // lookups below need DiaSemana, MTA_DATA and MTA_PESO among them.
                gridViewPesos.PopulateColumns();

                //ordem definida
                gridViewPesos.Columns["DiaSemana"].VisibleIndex = 0;
                gridViewPesos.Columns["MTA_DATA"].VisibleIndex = 1;
                gridViewPesos.Columns["MTA_PESO"].VisibleIndex = 2;

                //ativar rodapé
                gridViewPesos.OptionsView.ShowFooter = true;

                //cabeçalhos
                gridViewPesos.Columns["MTA_DATA"].Caption = "Data";
                gridViewPesos.Columns["DiaSemana"].Caption = "Dia";
                // The caption here is Peso, without the % that inserirValorGridMeta adds when it
                // rebuilds the grid.
                gridViewPesos.Columns["MTA_PESO"].Caption = "Peso";

                //configurar o formato percentual para MTA_PESO
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatType = FormatType.Numeric;
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatString = "p2";  // p2 é para formato percentual com 2 casas decimais

                //soma formatada
                gridViewPesos.Columns["MTA_PESO"].Summary.Clear();
                // The summary is cleared first so that repeated clicks keep a single footer total.
                // Weights of 0.04 on each of 25 days sum to 1 and show as 100.00%.
                gridViewPesos.Columns["MTA_PESO"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "MTA_PESO", "{0:P2}");

                //permitir edição na coluna MTA_PESO
                gridViewPesos.Columns["MTA_PESO"].OptionsColumn.AllowEdit = true;

                //ordenar pela coluna MTA_DATA
                gridViewPesos.SortInfo.Clear();

                // Ascending order by date places the first-of-month entry built from the last row
                // next to any day 1 entry kept by the loop, since both share that date.
                gridViewPesos.SortInfo.Add(gridViewPesos.Columns["MTA_DATA"], DevExpress.Data.ColumnSortOrder.Ascending); // Ordena em ordem crescente

                //atualizar datasource
                gridViewPesos.RefreshData();
                gridViewPesos.BestFitColumns();
                // This runs after the rebinding and layout, so gridControlPesos already holds the
                // new list when it is called.
                atualizaGraficoMeta();
            }
            catch (Exception ex)
            {
                //reset cursor
                this.Cursor = Cursors.Default;

                //close splash
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                //msgbox
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                //reset cursor
                this.Cursor = Cursors.Default;

                //close splash
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }


    }
}
