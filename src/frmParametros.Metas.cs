/*
 * Maintains monthly sales goals per unit on the parameters form. Double-clicking a goal in
 * gridViewMetas copies it into the edit fields and calls valorAnoAnterior, which reads the same
 * month one and two years before from Oracle as a reference. Save then writes to
 * DBAUSER.BIG_METAS. The form field metaSelecionada picks the operation: 0 inserts, and a unit
 * code set by the double-click updates. apagarControlesMeta resets it to 0 after every save.
 * Amounts are shown with the "C" format and parsed back by ConverterParaDecimal, which strips "R$"
 * and reads pt-BR numbers. The two comparison checkboxes keep each other in opposite states.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmParametros : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shows total sales and average ticket for one unit, for the month one year and two years
        /// before the month in dateEditMeta. It runs two nearly identical queries on separate
        /// connections, one after the other. The argument is replaced by txtMetaCodUnd.Text before
        /// it is used, so the text box decides which unit is looked up.
        /// </summary>
        private void valorAnoAnterior(String unidade)
        {
            // The outer finally resets the cursor and closes the wait form on every exit path,
            // including the early return and any exception caught inside.
            try
            {
                try
                {
                    // Both the unit code and the date must be filled in. Otherwise no query runs
                    // and the "required fields" message at the end of this block is shown.
                    if (txtMetaCodUnd.Text != "" && dateEditMeta.Text != "")
                    {
                        // Any wait form already open is closed first, so only one is shown while
                        // the queries run.
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        splashScreenManager1.ShowWaitForm();

                        // Unit code 9999 runs no lookup at all. The comparison fields keep
                        // whatever values they already had.
                        if (txtMetaCodUnd.Text == "9999")
                        {
                        }
                        else
                        {

                            // Both queries below use this one connection string, looked up by name
                            // through Conexao.
                            string connString = Conexao.getconnString("OracleProton");

                            // Obtém o mês e ano da data editada
                            DateTime dataSelecionada = dateEditMeta.DateTime;
                            // Calcula o mês e ano do ano anterior
                            DateTime dataAnoAnterior = new DateTime(dataSelecionada.Year, dataSelecionada.Month, 1).AddYears(-1);
                            // The day is reset to 1 before going back a year, then one month is
                            // added and one day subtracted to reach the month's last day. For
                            // 15/03/2024 the range is 01/03/2023 to 31/03/2023. For 10/02/2025 it
                            // is 01/02/2024 to 29/02/2024.
                            DateTime dataAnoAnteriorFim = dataAnoAnterior.AddMonths(1).AddDays(-1); // fim do mês

                            // Calcula o mês e ano do ano anterior (2 anos)
                            DateTime data2AnosAntes = new DateTime(dataSelecionada.Year, dataSelecionada.Month, 1).AddYears(-2);
                            // Same arithmetic two years back. For 15/03/2024 the range is
                            // 01/03/2022 to 31/03/2022.
                            DateTime data2AnosAntesFim = data2AnosAntes.AddMonths(1).AddDays(-1); // fim do mês

                            // From here on the unit comes from the text box, whatever value the
                            // caller passed.
                            unidade = txtMetaCodUnd.Text;

                            if (string.IsNullOrEmpty(unidade))
                            {
                                MessageBox.Show("Unidade não selecionada.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // Query principal para o ano anterior
                            string query = $@"SELECT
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
                                                        AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN TO_DATE('{dataAnoAnterior.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TO_DATE('{dataAnoAnteriorFim.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY')),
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
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN TO_DATE('{dataAnoAnterior.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TO_DATE('{dataAnoAnteriorFim.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TPED_STATUS_PEDIDO = 'MA'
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
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN TO_DATE('{dataAnoAnterior.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TO_DATE('{dataAnoAnteriorFim.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TPED_STATUS_PEDIDO = 'MA'
                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                GROUP BY
                                                    TPED_UNIDADE_FK_PK
                                                ) GROUP BY TPED_UNIDADE_FK_PK
                                            ) data
                                        ON 1=1";

                            // Executa a query para o ano anterior
                            using (OracleConnection conn = new OracleConnection(connString))
                            {
                                // A failure in this block is reported in its own catch, and the
                                // method then goes on to the two-year query.
                                try
                                {
                                    conn.Open();
                                    // The query adds up orders with status 'MA' and nature 'VM'
                                    // from TPED_PEDIDO_VENDA and TPED_HISTORICO_VENDA in the
                                    // month. It subtracts closed 'DC' movements from TMOV_EXTRA in
                                    // the same month, and divides by the order count to get the
                                    // ticket. Example: 50 orders worth 10,000.00 and 500.00 of DC
                                    // give TOTAL 9,500.00 and TKT 190.00. Dates are written into
                                    // the SQL text as dd/MM/yyyy for TO_DATE. Only the unit is a
                                    // bound parameter.
                                    using (OracleCommand cmd = new OracleCommand(query, conn))
                                    {
                                        // The query uses :unidade three times. Binding by name
                                        // lets the single parameter added below fill all three;
                                        // ODP.NET's default positional binding would need three
                                        // parameters.
                                        cmd.BindByName = true;
                                        cmd.Parameters.Add("unidade", unidade);
                                        using (OracleDataReader reader = cmd.ExecuteReader())
                                        {
                                            // The query returns one row per TUND_UNIDADE match for
                                            // the unit. ON 1=1 joins the single aggregate row to
                                            // it, and NVL turns a month with no sales into TOTAL 0
                                            // and TKT 0. A unit missing from TUND_UNIDADE gives no
                                            // row and takes the "no result" branch.
                                            bool achou = reader.Read();
                                            // The unit's display name is shown even when the month
                                            // has no sales. "N/A" appears only when no row came
                                            // back.
                                            txtMetaFantasia.Text = !achou || reader.IsDBNull(0) ? "N/A" : reader.GetString(0);
                                            // A TOTAL of exactly 0 is handled like a missing row.
                                            // For example, a month whose sales are fully cancelled
                                            // out by DC movements takes the "no result" branch.
                                            if (achou && reader.GetDecimal(1) != 0)
                                            {
                                                // These null checks fall back to 0, although NVL in
                                                // the query already turns missing values into 0.
                                                decimal total = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1);
                                                decimal tkt = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2);

                                                // The label reads as the abbreviated month and year
                                                // in the current culture, followed by "- Und:" and
                                                // the unit code.
                                                chkTotal1Ano.Text = $"{dataAnoAnterior.ToString("MMM/yyyy")} - Und:{unidade}";
                                                // "C" formats using the current culture's currency.
                                                // ConverterParaDecimal expects pt-BR text when
                                                // values typed this way are saved.
                                                txtMetaVenda1Ano.Text = total.ToString("C");
                                                txtTkt1Ano.Text = tkt.ToString("C");
                                            }
                                            else
                                            {
                                                // The cursor and wait form are cleared before the
                                                // Yes/No question is shown.
                                                this.Cursor = Cursors.Default;
                                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                                                // Clearing these keeps figures from a previously
                                                // selected unit or month from staying on screen.
                                                chkTotal1Ano.Text = string.Empty;
                                                txtMetaVenda1Ano.Text = string.Empty;
                                                txtTkt1Ano.Text = string.Empty;

                                                // The message names the month through its last day.
                                                // That is the same month as the label, since both
                                                // dates share month and year.
                                                if (XtraMessageBox.Show($"Nenhum resultado encontrado em {dataAnoAnteriorFim.ToString("MMM/yyyy")}. Considerar outra unidade?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                                {
                                                    // Answering Yes sets consideraOutraUND and shows the
                                                    // other-unit group. A save hides that group again.
                                                    consideraOutraUND = true;
                                                    grpConsideraOutraUND.Visible = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Only errors raised inside this block land here, such as
                                    // opening the connection or running the query. The message is
                                    // shown and execution continues below.
                                    this.Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                                    XtraMessageBox.Show("Erro ao acessar o banco de dados: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            // Query adicional para 2 anos
                            string query2Anos = $@"SELECT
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
                                                        AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN TO_DATE('{data2AnosAntes.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TO_DATE('{data2AnosAntesFim.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY')),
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
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN TO_DATE('{data2AnosAntes.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TO_DATE('{data2AnosAntesFim.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TPED_STATUS_PEDIDO = 'MA'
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
                                                    TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN TO_DATE('{data2AnosAntes.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TO_DATE('{data2AnosAntesFim.ToString("dd/MM/yyyy")}', 'DD/MM/YYYY') AND TPED_STATUS_PEDIDO = 'MA'
                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                GROUP BY
                                                    TPED_UNIDADE_FK_PK
                                                ) GROUP BY TPED_UNIDADE_FK_PK
                                            ) data
                                        ON 1=1";

                            // Executa a query para os 2 anos
                            using (OracleConnection conn = new OracleConnection(connString))
                            {
                                // Same steps as the one-year block, using the two-years-back range
                                // and the chkTotal2Anos fields. If both months are empty, the user
                                // is asked the "other unit" question twice.
                                try
                                {
                                    conn.Open();
                                    using (OracleCommand cmd = new OracleCommand(query2Anos, conn))
                                    {
                                        cmd.BindByName = true;
                                        cmd.Parameters.Add("unidade", unidade);
                                        using (OracleDataReader reader = cmd.ExecuteReader())
                                        {
                                            // The query returns the same unit name as the first
                                            // one, so the line after this overwrites
                                            // txtMetaFantasia with that same value.
                                            bool achou = reader.Read();
                                            txtMetaFantasia.Text = !achou || reader.IsDBNull(0) ? "N/A" : reader.GetString(0);
                                            // Same rule as the one-year check: a zero total counts
                                            // as no result.
                                            if (achou && reader.GetDecimal(1) != 0)
                                            {
                                                decimal total = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1);
                                                decimal tkt = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2);

                                                // The label uses the first day of the month two
                                                // years back.
                                                chkTotal2Anos.Text = $"{data2AnosAntes.ToString("MMM/yyyy")} - Und:{unidade}";
                                                txtMetaVenda2Anos.Text = total.ToString("C");
                                                txtTkt2Anos.Text = tkt.ToString("C");
                                            }
                                            else
                                            {
                                                // Clears the busy state before the question dialog,
                                                // as in the one-year branch.
                                                this.Cursor = Cursors.Default;
                                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                                                // Only the two-year fields are cleared here.
                                                // One-year values filled above stay on screen.
                                                chkTotal2Anos.Text = string.Empty;
                                                txtMetaVenda2Anos.Text = string.Empty;
                                                txtTkt2Anos.Text = string.Empty;

                                                // The month named is that of data2AnosAntesFim.
                                                if (XtraMessageBox.Show($"Nenhum resultado encontrado em {data2AnosAntesFim.ToString("MMM/yyyy")}. Considerar outra unidade?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                                {
                                                    // Same flag and group as in the one-year branch.
                                                    consideraOutraUND = true;
                                                    grpConsideraOutraUND.Visible = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // After this message the method leaves through the outer
                                    // finally, so no further lookups happen.
                                    this.Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                                    XtraMessageBox.Show("Erro ao acessar o banco de dados: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No wait form is open in this path; the outer finally still runs.
                        XtraMessageBox.Show("Campos requeridos não preenchidos.", "Erro", MessageBoxButtons.OK);
                    }
                }
                catch (Exception ex)
                {
                    // Catches errors outside the two database blocks, for example from the
                    // connection-string lookup or the date arithmetic.
                    this.Cursor = Cursors.Default;
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                    XtraMessageBox.Show(ex.Message);
                }
            }
            finally
            {
                // Runs after every path through the method.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Parses a Brazilian-formatted amount such as "R$ 1.234,56". "R$" is removed and spaces
        /// trimmed, leaving "1.234,56". Under pt-BR the dot is the thousands separator and the
        /// comma the decimal point, so the result is 1234.56. Signs, letters or other currency
        /// symbols fail to parse.
        /// </summary>
        public static decimal ConverterParaDecimal(string valorTexto)
        {
            // Remover o símbolo de moeda e espaços extras
            if (string.IsNullOrWhiteSpace(valorTexto))
                throw new ArgumentException("O valor não pode ser vazio ou nulo.", nameof(valorTexto));

            // Configuração de cultura para formatar o texto corretamente
            NumberStyles estilos = NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;
            // A new pt-BR culture is built on each call, so the result does not depend on the
            // machine's regional settings.
            IFormatProvider culturaBrasil = new CultureInfo("pt-BR");

            // Tentar converter
            if (decimal.TryParse(valorTexto.Replace("R$", "").Trim(), estilos, culturaBrasil, out decimal resultado))
            {
                // The amount is returned only when the whole trimmed text parses under the allowed
                // styles.
                return resultado;
            }
            else
            {
                // Blank input throws ArgumentException above, and unparseable input throws this
                // FormatException. Callers must catch both.
                throw new FormatException("O valor não está em um formato válido para conversão.");
            }
        }


        private void checkButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the focused goal into the edit fields and fetches the reference months through
        /// valorAnoAnterior. It stores the unit in metaSelecionada so the next save updates that
        /// goal. It then refreshes the weights grid, clears the suggestion grid and redraws the
        /// history chart.
        /// </summary>
        private void gridViewMetas_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                try
                {

                    // Negative row handles, such as group rows or no focused data row, skip the
                    // copy into the edit fields.
                    if (gridViewMetas.FocusedRowHandle >= 0)
                    {
                        // Each value is read by column field name. ?.ToString() gives null for an
                        // empty cell.
                        String codUnidade = gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "MTA_UNIDADE_FK_PK")?.ToString();
                        String fan = gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "TUND_FANTASIA")?.ToString();
                        String valM = gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "MTA_META")?.ToString();
                        String valBM = gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "MTA_BIG_META")?.ToString();
                        String valTkt = gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "MTA_META_TKT_MEDIO")?.ToString();


                        // The text boxes must be filled before valorAnoAnterior runs, because it
                        // reads txtMetaCodUnd and dateEditMeta directly.
                        txtMetaCodUnd.Text = codUnidade;
                        txtMetaFantasia.Text = fan;
                        txtMetaMeta.Text = valM;
                        txtMetaBiGMeta.Text = valBM;
                        txtMetaTktMedio.Text = valTkt;

                        // The call opens and closes its own wait form. Its messages and questions
                        // appear before the rest of this handler runs.
                        valorAnoAnterior(txtMetaCodUnd.Text);

                        // This is set after the lookup. A null or non-numeric unit code makes
                        // int.Parse throw, which is caught below and leaves metaSelecionada
                        // unchanged.
                        metaSelecionada = int.Parse(codUnidade);

                    }

                    // The weights are reloaded for the focused unit and the month as "MM/yyyy",
                    // e.g. "03/2024". The DateTime cast needs a date in dateEditMeta; otherwise
                    // the exception goes to the catch below and the chart steps are skipped.
                    if (gridViewMetas.RowCount > 0)
                        atualizaPesos(gridViewMetas.GetRowCellValue(gridViewMetas.FocusedRowHandle, "MTA_UNIDADE_FK_PK").ToString(), ((DateTime)dateEditMeta.EditValue).ToString("MM/yyyy"));
                    else
                        gridControlPesos.DataSource = null;

                    // The "Meta" series is emptied and the suggestion grid detached before
                    // atualizaGraficoMeta redraws the chart.
                    chartControlHistorico.Series["Meta"].Points.Clear();
                    gridControlSugestao.DataSource = null;

                    atualizaGraficoMeta();
                }
                catch (Exception ex)
                {
                    // Any failure in the steps above is reported here, and the remaining steps do
                    // not run.
                    this.Cursor = Cursors.Default;
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                    XtraMessageBox.Show(ex.Message);
                }
            }
            finally
            {
                // Restores the cursor and closes any wait form left open by valorAnoAnterior or
                // the steps above.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Clears the five goal edit fields and sets metaSelecionada back to 0, so the next save
        /// inserts a new row. The comparison fields, the date and the other-unit group are left as
        /// they are.
        /// </summary>
        private void apagarControlesMeta()
        {
            txtMetaCodUnd.Text = string.Empty;
            txtMetaFantasia.Text = string.Empty;
            txtMetaMeta.Text = string.Empty;
            txtMetaBiGMeta.Text = string.Empty;
            txtMetaTktMedio.Text = string.Empty;

            metaSelecionada = 0;
        }

        /// <summary>
        /// Saves the goal currently in the edit fields. It inserts when metaSelecionada is 0 and
        /// otherwise updates the row for the unit and month. Since this handles CheckedChanged, it
        /// runs both when the button becomes checked and when it becomes unchecked.
        /// </summary>
        private void btnSalvarMeta_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();


                // A new connection is opened just for this save.
                string connString = Conexao.getconnString("OracleProton");

                using (OracleConnection conn = new OracleConnection(connString))
                {
                    string query = "";
                    // metaSelecionada is nonzero only after a goal was double-clicked in the grid.
                    if (metaSelecionada == 0)
                    {

                        // The insert gets one value for each of the six columns listed.
                        query = @"INSERT INTO DBAUSER.BIG_METAS 
                                 (MTA_UNIDADE_FK_PK, MTA_MES_ANO, MTA_DIAS_UTEIS, MTA_META, MTA_BIG_META, MTA_META_TKT_MEDIO)  
                                 VALUES (:MTA_UNIDADE_FK_PK, :MTA_MES_ANO, :MTA_DIAS_UTEIS, :MTA_META, :MTA_BIG_META, :MTA_META_TKT_MEDIO)";
                        // BindByName is not set here, so ODP.NET binds positionally. The
                        // parameters must be added in the same order as the placeholders in
                        // VALUES.
                        using (OracleCommand cmd = new OracleCommand(query, conn))
                        {
                            cmd.Parameters.Add(":MTA_UNIDADE_FK_PK", txtMetaCodUnd.EditValue);
                            // The month is stored as its first day, sent as text; 15/03/2024
                            // becomes "01/03/2024".
                            cmd.Parameters.Add(":MTA_MES_ANO", new DateTime(dateEditMeta.DateTime.Year, dateEditMeta.DateTime.Month, 1).ToString("dd/MM/yyyy"));
                            // Working days are always sent as an empty string.
                            cmd.Parameters.Add(":MTA_DIAS_UTEIS", "");
                            // A blank or invalid amount throws here, before the connection opens,
                            // so nothing is written. It is not an OracleException, so the outer
                            // catch reports it.
                            cmd.Parameters.Add(":MTA_META", ConverterParaDecimal(txtMetaMeta.Text));
                            cmd.Parameters.Add(":MTA_BIG_META", ConverterParaDecimal(txtMetaBiGMeta.Text));
                            cmd.Parameters.Add(":MTA_META_TKT_MEDIO", ConverterParaDecimal(txtMetaTktMedio.Text));

                            try
                            {
                                // The connection is opened only after all parameters were built.
                                conn.Open();  // Abre a conexão
                                // rowsAffected is the number of rows the statement changed.
                                int rowsAffected = cmd.ExecuteNonQuery();  // Executa o comando
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                                // A result of 0 is reported as nothing saved.
                                if (rowsAffected != 0)
                                    XtraMessageBox.Show("Dados salvos com sucesso!", "Sucesso");
                                else
                                    XtraMessageBox.Show("Nenhum registro foi salvo!", "Erro");
                            }
                            catch (OracleException ex)
                            {
                                // Database errors such as constraint violations stop here. btnNovo
                                // is then still unchecked and the finally block still runs.
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                                XtraMessageBox.Show(ex.Message);  // Exibe a exceção
                            }
                        }
                    }
                    else
                    {
                        // Finds the goal by unit and month and rewrites all its columns. The SET
                        // clause also writes back the same key values. If no row matches, 0 rows
                        // change and "Nenhum registro foi salvo!" is shown.
                        query = @"UPDATE DBAUSER.BIG_METAS 
                                 SET MTA_UNIDADE_FK_PK = :MTA_UNIDADE_FK_PK, 
                                     MTA_MES_ANO = :MTA_MES_ANO, 
                                     MTA_DIAS_UTEIS = :MTA_DIAS_UTEIS, 
                                     MTA_META = :MTA_META, 
                                     MTA_BIG_META = :MTA_BIG_META, 
                                     MTA_META_TKT_MEDIO = :MTA_META_TKT_MEDIO   
                                 WHERE MTA_UNIDADE_FK_PK = :MTA_UNIDADE_FK_PK 
                                   AND MTA_MES_ANO = :MTA_MES_ANO";

                        using (OracleCommand cmd = new OracleCommand(query, conn))
                        {
                            // :MTA_UNIDADE_FK_PK and :MTA_MES_ANO each appear twice, in SET and
                            // WHERE. Binding by name lets the single parameter added for each fill
                            // both places.
                            cmd.BindByName = true;
                            cmd.Parameters.Add(":MTA_UNIDADE_FK_PK", txtMetaCodUnd.EditValue);
                            // The WHERE clause matches the month by this same first-of-month text,
                            // so the goal must have been stored for day 1.
                            cmd.Parameters.Add(":MTA_MES_ANO", new DateTime(dateEditMeta.DateTime.Year, dateEditMeta.DateTime.Month, 1).ToString("dd/MM/yyyy"));
                            cmd.Parameters.Add(":MTA_DIAS_UTEIS", "");
                            // The same parsing rules and outer-catch path as the insert apply to
                            // these values.
                            cmd.Parameters.Add(":MTA_META", ConverterParaDecimal(txtMetaMeta.Text));
                            cmd.Parameters.Add(":MTA_BIG_META", ConverterParaDecimal(txtMetaBiGMeta.Text));
                            cmd.Parameters.Add(":MTA_META_TKT_MEDIO", ConverterParaDecimal(txtMetaTktMedio.Text));

                            try
                            {
                                // The connection is opened only after all parameters were built.
                                conn.Open();  // Abre a conexão
                                int rowsAffected = cmd.ExecuteNonQuery();  // Executa o comando
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                                // A result of 0 usually means no goal exists for this unit and
                                // month.
                                if (rowsAffected != 0)
                                    XtraMessageBox.Show("Dados salvos com sucesso!", "Sucesso");
                                else
                                    XtraMessageBox.Show("Nenhum registro foi salvo!", "Erro");
                            }
                            catch (OracleException ex)
                            {
                                // Database errors for the update are handled the same way as for
                                // the insert.
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                                XtraMessageBox.Show(ex.Message);  // Exibe a exceção
                            }
                        }
                    }
                }

                // Reached after a successful save and after a handled OracleException. It is
                // skipped when a parsing or other error jumps to the outer catch.
                btnNovo.Checked = false;
            }
            catch (Exception ex)
            {
                // Covers errors outside the OracleException catches, such as blank or invalid
                // amounts from ConverterParaDecimal or the connection-string lookup.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after success and failure alike. The inputs are cleared, metaSelecionada
                // returns to 0 so the next save inserts, and the list is reloaded for the month in
                // dateEditMeta, when one is chosen.
                apagarControlesMeta();

                // The list is reloaded only when dateEditMeta holds a date. atualizaMetas receives
                // it as "MM/yyyy".
                if (dateEditMeta.EditValue != null)
                {
                    String data = ((DateTime)dateEditMeta.EditValue).ToString("MM/yyyy");
                    atualizaMetas(data);
                }

                // The other-unit group opened by valorAnoAnterior is hidden after every save
                // attempt.
                grpConsideraOutraUND.Visible = false;
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Keeps the two comparison checkboxes in opposite states. Checking chkTotal2Anos unchecks
        /// chkTotal1Ano. That raises chkTotal1Ano's handler, which sets chkTotal2Anos to true, a
        /// value it already has. No further change event fires, so the chain stops.
        /// </summary>
        private void chkTotal2Anos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTotal2Anos.Checked == true)
                chkTotal1Ano.Checked = false;
            else
                chkTotal1Ano.Checked = true;
        }

        /// <summary>
        /// Mirror of chkTotal2Anos_CheckedChanged. Unchecking chkTotal1Ano checks chkTotal2Anos,
        /// and its handler then sets chkTotal1Ano to false, which it already is.
        /// </summary>
        private void chkTotal1Ano_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTotal1Ano.Checked == true)
                chkTotal2Anos.Checked = false;
            else
                chkTotal2Anos.Checked = true;
        }
    }

}
