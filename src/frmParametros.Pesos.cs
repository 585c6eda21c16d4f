/*
 * Partial of the parameters form that turns sales history into a unit's monthly goal and builds
 * and saves its daily weights. btnAplicaCrescimento_Click applies growth percentages to past sales
 * and ticket figures. Four fill handlers rebuild gridViewPesos for the month chosen in
 * dateEditMeta: an equal split, a copy of gridViewSugestao by date, an alignment by weekday, and a
 * copy shifted one day back. Each fill replaces the grid's data source, rebuilds the columns and
 * the MTA_PESO footer sum, then calls atualizaGraficoMeta and inserirValorGridMeta.
 * btnSalvarPesos_Click saves only when that footer sum is 100%, replacing the month's rows in one
 * Oracle transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

using DevExpress.XtraCharts;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Linear;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using System.Data.SQLite;

using MySql.Data.MySqlClient;

using Oracle.ManagedDataAccess.Client;
using System.Globalization;

namespace DashBoard
{
    public partial class frmParametros : XtraForm
    {
        /// <summary>
        /// Fills the three goal boxes from a past period's sales and average ticket. The checked
        /// radio button picks the one-year or two-year figures, and each growth box is applied on
        /// top as a percentage. The handler runs only when the one-year sales box and the goal
        /// growth box both hold text; otherwise it does nothing and shows no message.
        /// </summary>
        private void btnAplicaCrescimento_Click(object sender, EventArgs e)
        {
            try
            {
                if(txtMetaVenda1Ano.Text != "" && txtMetaCrescDesejado.Text != "")
                {

                    decimal Venda = 0;
                    decimal Tkt = 0;
                    // The two branches compute the same way and differ only in the boxes they
                    // read; with neither radio button checked, only the warning appears.
                    if (chkTotal1Ano.Checked)
                    {
                        // Only the text after the first '$' is kept, so the box must hold a
                        // currency string with that sign; without it, index [1] throws and the
                        // catch shows the message. The rest is parsed in the current culture.
                        Venda = decimal.Parse(txtMetaVenda1Ano.Text.Split('$')[1].Trim()); // remove currency symbol
                        Tkt = ConverterParaDecimal(txtTkt1Ano.Text);
                        decimal Cresc = decimal.Parse(txtMetaCrescDesejado.Text);
                        // The BiG growth box is parsed directly, so an empty or non-numeric value
                        // throws here even though the entry check above does not look at it.
                        decimal CrescBiG = decimal.Parse(txtBiGMetaCrescDesejado.Text);
                        decimal TktDesej = ConverterParaDecimal(txtMetaTktDesejado.Text);
                        // Example: sales of 100000 with 10 in the growth box gives 100000 + 10000
                        // = 110000; with 15 in the BiG box, line below gives 115000.
                        decimal VendaCalc = Venda + (Venda * (Cresc / 100));
                        decimal VendaBiGCalc = Venda + (Venda * (CrescBiG / 100));
                        // Example: a ticket of 50 with 5 desired gives 50 + 2.5 = 52.5, which is
                        // shown without the rounding used for the two sales goals.
                        decimal TktCalc = Tkt + (Tkt * (TktDesej / 100));
                        // Math.Round with no mode rounds to the nearest whole value with ties to
                        // even, so 110000.5 becomes 110000; "C" formats it with the current
                        // culture's currency.
                        txtMetaMeta.Text = Math.Round(VendaCalc).ToString("C");
                        txtMetaBiGMeta.Text = Math.Round(VendaBiGCalc).ToString("C");
                        txtMetaTktMedio.Text = TktCalc.ToString("C");
                    }
                    else if (chkTotal2Anos.Checked)
                    {
                        Venda = decimal.Parse(txtMetaVenda2Anos.Text.Split('$')[1].Trim()); // remove currency symbol
                        Tkt = ConverterParaDecimal(txtTkt2Anos.Text);
                        decimal Cresc = decimal.Parse(txtMetaCrescDesejado.Text);
                        decimal CrescBiG = decimal.Parse(txtBiGMetaCrescDesejado.Text);
                        decimal TktDesej = ConverterParaDecimal(txtMetaTktDesejado.Text);
                        decimal VendaCalc = Venda + (Venda * (Cresc / 100));
                        decimal VendaBiGCalc = Venda + (Venda * (CrescBiG / 100));
                        decimal TktCalc = Tkt + (Tkt * (TktDesej / 100));
                        txtMetaMeta.Text = Math.Round(VendaCalc).ToString("C");
                        txtMetaBiGMeta.Text = Math.Round(VendaBiGCalc).ToString("C");
                        txtMetaTktMedio.Text = TktCalc.ToString("C");
                    }
                    else
                    {
                        XtraMessageBox.Show("Selecione um ano em Histórico", "Selecionar ano", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    
                }
                

            }
            catch (Exception ex)
            {
                // A parse failure in either branch lands here and its message is shown; the goal
                // boxes keep whatever they held before.
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // This method never opens the wait form itself; the finally only makes sure none
                // is left open and the cursor is reset.
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
            }
        }                
        private void groupControl6_Paint(object sender, PaintEventArgs e)
        {

        }
        private void groupControl4_Paint(object sender, PaintEventArgs e)
        {

        }
        private void groupControl5_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Enables the history suggestion button once this option is chosen; unchecking it never
        /// disables the button again.
        /// </summary>
        private void chkTotal2Anos_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkTotal2Anos.Checked)
            {
                btnCarregaHistorico.Enabled = true;
            }
        }
        /// <summary>
        /// Same as the two-year handler: choosing one year enables the button, and nothing here
        /// turns it back off.
        /// </summary>
        private void chkTotal1Ano_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkTotal1Ano.Checked)
            {
                btnCarregaHistorico.Enabled = true;
            }
        }
        /// <summary>
        /// Saves the month's weights for the unit code in txtMetaCodUnd, reading gridViewPesos row
        /// by row in view order, then clears the goal controls and reloads the month's goals.
        /// </summary>
        private void btnSalvarPesos_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the footer Sum that every fill handler attaches to MTA_PESO, so edits
                // typed into the grid change it. Example: 0.9996 rounds to 1.00 and passes, while
                // 0.994 rounds to 0.99 and is rejected.
                decimal dSomatorioPesos = Convert.ToDecimal(gridViewPesos.Columns["MTA_PESO"].SummaryItem.SummaryValue);
                if (Math.Round(dSomatorioPesos, 2) == 1.00m)
                {
                    if (this.splashScreenManager1.IsSplashFormVisible)
                        this.splashScreenManager1.CloseWaitForm();
                    // The wait form opens only after the total passes; every exit below closes it
                    // again, and so does the finally.
                    this.splashScreenManager1.ShowWaitForm();
                    if (txtMetaCodUnd.Text != "" && gridViewPesos.RowCount > 0)
                    {

                        // The using block disposes the connection when it ends, including after
                        // the early return from a failed insert.
                        using (OracleConnection myConn = new OracleConnection(Conexao.getconnString("OracleProton"))) //capturar informações no banco oracle
                        {
                            string vSql = "";
                            OracleTransaction transacao;
                            // The range covers the whole selected month. For example, March 2025
                            // gives 1 to 31 March and February 2024 gives 1 to 29 February. Both
                            // ends keep midnight as their time.
                            DateTime primeiroDiaMes = new DateTime(dateEditMeta.DateTime.Year, dateEditMeta.DateTime.Month, 1);
                            DateTime ultimoDiaMes = primeiroDiaMes.AddMonths(1).AddDays(-1);

                            // The unit's existing weights for the month are deleted first, so a
                            // save replaces them instead of adding a second set. The delete and the
                            // inserts share one transaction, committed only after the last insert.
                            string sqlDelete = "DELETE FROM DBAUSER.BIG_METAS_PESO WHERE MTA_UNIDADE_FK_PK = :MTA_UNIDADE_FK_PK AND MTA_DATA BETWEEN :MTA_DATA_INICIO AND :MTA_DATA_FIM";
                            using (var cmdDelete = new OracleCommand(sqlDelete, myConn))
                            {
                                // The connection opens and the transaction begins inside the
                                // delete block, so the same live transaction carries on into every
                                // insert after it.
                                myConn.Open();
                                transacao = myConn.BeginTransaction();

                                // Parameters are added in the same order as their placeholders in
                                // the SQL, which matters because ODP.NET binds by position unless
                                // BindByName is set.
                                cmdDelete.Parameters.Add(":MTA_UNIDADE_FK_PK", this.txtMetaCodUnd.Text);
                                cmdDelete.Parameters.Add(":MTA_DATA_INICIO", primeiroDiaMes);
                                cmdDelete.Parameters.Add(":MTA_DATA_FIM", ultimoDiaMes);

                                cmdDelete.ExecuteNonQuery();
                            }


                            // Each row of the weight grid becomes one insert with a new command on
                            // the same connection. Days with a weight of 0 are inserted as well.
                            for (int i = 0; i < gridViewPesos.RowCount; i++)
                            {
                                vSql = @"INSERT INTO DBAUSER.BIG_METAS_PESO 
                                         (MTA_UNIDADE_FK_PK,  MTA_DATA,  MTA_PESO)  
                                 VALUES (:MTA_UNIDADE_FK_PK, :MTA_DATA, :MTA_PESO)";
                                using (var cmd = new OracleCommand(vSql, myConn))
                                {
                                    // Each insert has its own catch: a failing row shows its
                                    // Oracle message, rolls back the delete and the earlier
                                    // inserts, and ends the save.
                                    try
                                    {
                                        cmd.Parameters.Add(":MTA_UNIDADE_FK_PK", this.txtMetaCodUnd.Text);
                                        // The date goes to Oracle as formatted text built from the
                                        // row's MTA_DATA, not as a DateTime parameter.
                                        cmd.Parameters.Add(":MTA_DATA", Convert.ToDateTime(gridViewPesos.GetRowCellValue(i, "MTA_DATA")).ToString("dd/MM/yyy"));
                                        cmd.Parameters.Add(":MTA_PESO", Convert.ToDecimal(gridViewPesos.GetRowCellValue(i, "MTA_PESO")));

                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (OracleException er)
                                    {
                                        this.Cursor = Cursors.Default;
                                        if (this.splashScreenManager1.IsSplashFormVisible)
                                            this.splashScreenManager1.CloseWaitForm();
                                        XtraMessageBox.Show(er.Message);
                                        transacao.Rollback();
                                        return;
                                    }

                                }
                            }
                            // Reached only when every insert succeeded, so the delete and all the
                            // new rows take effect together.
                            transacao.Commit();

                        }
                        this.Cursor = Cursors.Default;
                        if (this.splashScreenManager1.IsSplashFormVisible)
                            this.splashScreenManager1.CloseWaitForm();
                        XtraMessageBox.Show("Dados salvos com sucesso!", "Sucesso");
                        // After a successful save the goal controls are cleared, and atualizaMetas
                        // receives the selected month as MM/yyyy text, for example 03/2025.
                        apagarControlesMeta();
                        atualizaMetas(((DateTime)dateEditMeta.EditValue).ToString("MM/yyyy"));
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        if (this.splashScreenManager1.IsSplashFormVisible)
                            this.splashScreenManager1.CloseWaitForm();
                        XtraMessageBox.Show("Para salvar os Pesos a unidade precisa estar selecionada e a grid Pesos preenchida!", "Aviso");
                    }
                    // Runs once the total passes, whether or not the weights were saved; a failed
                    // insert returns before it.
                    btnNovo.Checked = false;
                }
                else
                {
                    // Nothing is written when the total misses 100%, and btnNovo is left as it
                    // was.
                    this.Cursor = Cursors.Default;
                    if (this.splashScreenManager1.IsSplashFormVisible)
                        this.splashScreenManager1.CloseWaitForm();
                    XtraMessageBox.Show("O totalizador dos pesos deve ser 100%!", "Aviso");
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Only clears the goal entry controls through limpaControlesMeta; the weight grid and the
        /// charts are not touched.
        /// </summary>
        private void btnNovaMeta_Click(object sender, EventArgs e)
        {
            limpaControlesMeta();
        }
        /// <summary>
        /// Gives every day of the month chosen in dateEditMeta the same share, so the total is
        /// exactly 100% and the save check passes without edits.
        /// </summary>
        private void btnPreenchePesosVazio_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime data = dateEditMeta.DateTime;
                int ano = data.Year;
                int mes = data.Month;
                List<PesoPercentual> listaPesos = new List<PesoPercentual>();
                int diasNoMes = DateTime.DaysInMonth(ano, mes);

                // Every day except the last gets 1/days rounded to 4 places, and the last day
                // takes what is left. For 30 days, 29 days get 0.0333 (0.9657 in all) and the last
                // gets 0.0343. For 31 days, 30 days get 0.0323 and the last gets 0.031.
                decimal percentualDia = 1.0m / diasNoMes;
                decimal somaPercentuais = 1.0m;
                for (int dia = 1; dia <= diasNoMes; dia++)
                {
                    decimal peso = dia == diasNoMes
                        ? somaPercentuais
                        : Math.Round(percentualDia, 4);

                    somaPercentuais -= peso;

                    listaPesos.Add(new PesoPercentual
                    {
                        MTA_DATA = new DateTime(ano, mes, dia),
                        MTA_PESO = peso
                    });
                }

                // Atualiza o grid
                this.gridControlPesos.DataSource = listaPesos;
                // PopulateColumns builds the columns from the list's element type, so the
                // DiaSemana column used below must be a member of PesoPercentual. A missing name
                // returns null and the catch reports the exception.
                this.gridViewPesos.PopulateColumns();

                // Define ordem e rodapé
                this.gridViewPesos.Columns["DiaSemana"].VisibleIndex = 0;
                this.gridViewPesos.Columns["MTA_DATA"].VisibleIndex = 1;
                this.gridViewPesos.Columns["MTA_PESO"].VisibleIndex = 2;
                this.gridViewPesos.OptionsView.ShowFooter = true;

                // Define rótulos e formatação
                gridViewPesos.Columns["MTA_DATA"].Caption = "Data";
                gridViewPesos.Columns["DiaSemana"].Caption = "Dia";
                gridViewPesos.Columns["MTA_PESO"].Caption = "Peso";
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatType = FormatType.Numeric;
                // With "p2", a weight of 0.0333 appears as 3.33%, using the current culture's
                // separators.
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatString = "p2";

                // Clearing first leaves a single Sum item on the column, which is the value
                // btnSalvarPesos_Click reads to check the 100% total.
                gridViewPesos.Columns["MTA_PESO"].Summary.Clear();
                gridViewPesos.Columns["MTA_PESO"].Summary.Add(
                    DevExpress.Data.SummaryItemType.Sum,
                    "MTA_PESO",
                    "{0:P2}");

                // Only the weight column is made editable here; the date and day columns keep the
                // grid's default setting.
                gridViewPesos.Columns["MTA_PESO"].OptionsColumn.AllowEdit = true;

                gridViewPesos.RefreshData();
                gridViewPesos.BestFitColumns();

                // Atualiza gráfico e preenche demais colunas
                atualizaGraficoMeta();
                // The chart and the remaining columns are refreshed only after the new rows and
                // the footer sum are in place.
                inserirValorGridMeta();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Copies the suggestion grid's percentages day for day, keeping each row's month and day
        /// but using the year from dateEditMeta. The month kept is the suggestion's own, not the
        /// one selected. The weights are not rescaled, so a save needs them to total 100% already.
        /// </summary>
        private void btnAplicaSugestao_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                List<PesoPercentual> listaPesos = new List<PesoPercentual>();

                for (int i = 0; i < gridViewSugestao.RowCount; i++)
                {
                    object dataEmissao = gridViewSugestao.GetRowCellValue(i, "TPED_DATA_EMISSAO");
                    object percentual = gridViewSugestao.GetRowCellValue(i, "PERCENTUAL_DO_DIA");

                    // A row missing either the date or the percentage is skipped, so that day has
                    // no row in the weight grid.
                    if (dataEmissao != null && percentual != null)
                    {
                        DateTime data = Convert.ToDateTime(dataEmissao);
                        // Keeps the suggestion's month and day and only swaps in the selected
                        // year; 29 February with a non-leap year falls into March and is left out.
                        DateTime novaData = new DateTime(dateEditMeta.DateTime.Year, data.Month, 1).AddDays(data.Day - 1);

                        if (novaData.Month != data.Month)
                            continue;

                        listaPesos.Add(new PesoPercentual
                        {
                            MTA_DATA = novaData,
                            MTA_PESO = Convert.ToDecimal(percentual)
                        });
                    }
                }

                // Preenche a grid Pesos com os dados convertidos
                this.gridControlPesos.DataSource = listaPesos;
                // From here on the column layout, the footer sum and the refresh match the
                // equal-split handler, so the save check reads a total built the same way.
                this.gridViewPesos.PopulateColumns();

                // Define ordem visual das colunas
                this.gridViewPesos.Columns["DiaSemana"].VisibleIndex = 0;
                this.gridViewPesos.Columns["MTA_DATA"].VisibleIndex = 1;
                this.gridViewPesos.Columns["MTA_PESO"].VisibleIndex = 2;
                this.gridViewPesos.OptionsView.ShowFooter = true;

                // Define rótulos e formatação
                gridViewPesos.Columns["MTA_DATA"].Caption = "Data";
                gridViewPesos.Columns["DiaSemana"].Caption = "Dia";
                gridViewPesos.Columns["MTA_PESO"].Caption = "Peso";
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatType = FormatType.Numeric;
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatString = "p2";

                gridViewPesos.Columns["MTA_PESO"].Summary.Clear();
                gridViewPesos.Columns["MTA_PESO"].Summary.Add(
                    DevExpress.Data.SummaryItemType.Sum,
                    "MTA_PESO",
                    "{0:P2}");

                gridViewPesos.Columns["MTA_PESO"].OptionsColumn.AllowEdit = true;

                gridViewPesos.RefreshData();
                gridViewPesos.BestFitColumns();

                // Atualiza gráfico e preenche demais colunas
                atualizaGraficoMeta();
                inserirValorGridMeta();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Maps the suggestion onto the selected month by weekday instead of by date. The weights
        /// stay in suggestion order and start on the first month day whose weekday name matches the
        /// first suggestion row.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime primeiroDiaMes = new DateTime(dateEditMeta.DateTime.Year, dateEditMeta.DateTime.Month, 1);
                DateTime ultimoDiaMes = primeiroDiaMes.AddMonths(1).AddDays(-1);

                DataTable dtPesos = new DataTable();
                dtPesos.Columns.Add("DiaSemana", typeof(string));
                dtPesos.Columns.Add("MTA_DATA", typeof(DateTime));
                dtPesos.Columns.Add("MTA_PESO", typeof(decimal));

                // The cast needs a DataTable as the suggestion grid's data source; any other type
                // throws and the catch shows the message. A null or empty table stops the handler
                // with a notice.
                DataTable dtSugestao = (DataTable)gridControlSugestao.DataSource;
                if (dtSugestao == null || dtSugestao.Rows.Count == 0)
                {
                    XtraMessageBox.Show("A grid de sugestão está vazia. Carregue os dados primeiro.");
                    return;
                }

                // Alinha os pesos a partir do primeiro dia da semana da sugestão
                string diaSemanaInicial = dtSugestao.Rows[0]["DIA_SEMANA"].ToString();
                // Days before the first match keep a weight of 0. After it, suggestion rows are
                // taken in order and wrap back to row 0 after the last. Example: if the suggestion
                // starts on a Wednesday row and the month starts on a Monday, Monday and Tuesday
                // get 0, that Wednesday gets row 0 and Thursday gets row 1. If no name ever
                // matches, every day is 0.
                int indiceSugestao = 0;
                bool iniciou = false;

                for (DateTime dia = primeiroDiaMes; dia <= ultimoDiaMes; dia = dia.AddDays(1))
                {
                    // The day name is the pt-BR abbreviation, compared with DIA_SEMANA ignoring
                    // case, so the suggestion must use the same abbreviated names for any match to
                    // occur.
                    string nomeDia = dia.ToString("ddd", new CultureInfo("pt-BR"));
                    decimal peso = 0;

                    if (!iniciou)
                    {
                        if (nomeDia.Equals(diaSemanaInicial, StringComparison.OrdinalIgnoreCase))
                        {
                            iniciou = true;
                        }
                    }

                    if (iniciou && indiceSugestao < dtSugestao.Rows.Count)
                    {
                        peso = Convert.ToDecimal(dtSugestao.Rows[indiceSugestao]["PERCENTUAL_DO_DIA"]);
                        indiceSugestao++;
                        if (indiceSugestao >= dtSugestao.Rows.Count)
                            indiceSugestao = 0;
                    }

                    // Unlike the list-based fills, this DataTable carries the weekday name in its
                    // own DiaSemana column, so PopulateColumns finds the same three columns.
                    dtPesos.Rows.Add(nomeDia, dia, peso);
                }

                this.gridControlPesos.DataSource = dtPesos;
                this.gridViewPesos.PopulateColumns();

                // Define ordem visual das colunas
                this.gridViewPesos.Columns["DiaSemana"].VisibleIndex = 0;
                this.gridViewPesos.Columns["MTA_DATA"].VisibleIndex = 1;
                this.gridViewPesos.Columns["MTA_PESO"].VisibleIndex = 2;
                this.gridViewPesos.OptionsView.ShowFooter = true;

                // Define rótulos e formatação
                gridViewPesos.Columns["MTA_DATA"].Caption = "Data";
                // Date and weekday are made read-only here, leaving only the weight open to edits.
                gridViewPesos.Columns["MTA_DATA"].OptionsColumn.AllowEdit = false;
                gridViewPesos.Columns["DiaSemana"].Caption = "Dia";
                gridViewPesos.Columns["DiaSemana"].OptionsColumn.AllowEdit = false;
                gridViewPesos.Columns["MTA_PESO"].Caption = "Peso";
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatType = FormatType.Numeric;
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatString = "P2";

                gridViewPesos.Columns["MTA_PESO"].Summary.Clear();
                gridViewPesos.Columns["MTA_PESO"].Summary.Add(
                    DevExpress.Data.SummaryItemType.Sum,
                    "MTA_PESO",
                    "{0:P2}");

                gridViewPesos.Columns["MTA_PESO"].OptionsColumn.AllowEdit = true;

                gridViewPesos.RefreshData();
                gridViewPesos.BestFitColumns();

                // Atualiza gráfico e preenche demais colunas
                atualizaGraficoMeta();
                inserirValorGridMeta();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Builds the month's weights from the suggestion shifted one day back. The suggestion's
        /// first weight is then reused for the day that takes the last suggestion row's day number.
        /// </summary>
        private void btnD1_Click(object sender, EventArgs e)
        {
            try
            {
                // Defini o mês e ano
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                this.splashScreenManager1.ShowWaitForm();

                // Casting EditValue throws when no date is chosen, and the catch reports it. The
                // early returns below still pass through the finally, which closes the wait form
                // opened above.
                if (!int.TryParse(((DateTime)dateEditMeta.EditValue).ToString("yyyy"), out int ano))
                {
                    MessageBox.Show("Informe um ano válido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!int.TryParse(((DateTime)dateEditMeta.EditValue).ToString("MM"), out int mes) || mes < 1 || mes > 12)
                {
                    MessageBox.Show("Informe um mês válido (1 a 12).", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Pega a grid e monta o datatable alinhado ao ultimo dia do mes selecionado
                DevExpress.XtraGrid.Views.Grid.GridView gridView = this.gridViewSugestao;

                var listaPesos = new List<PesoPercentual>();

                int totalLinhas = gridView.RowCount;
                for (int i = 0; i < totalLinhas; i++)
                {
                    object dataCell = gridView.GetRowCellValue(i, "TPED_DATA_EMISSAO");
                    object percentualCell = gridView.GetRowCellValue(i, "PERCENTUAL_DO_DIA");

                    if (dataCell == null || percentualCell == null)
                        continue;

                    // Dates are parsed from their text, and rows whose date does not parse are
                    // skipped without a message.
                    if (DateTime.TryParse(dataCell.ToString(), out DateTime dataOriginal))
                    {
                        string percentualStr = percentualCell.ToString();
                        // Each suggestion date moves to the selected year and one day back, and
                        // only dates that land in the selected month are kept. Example for March:
                        // 1 March becomes the last day of February and is dropped, 2 March becomes
                        // 1 March, 31 March becomes 30 March. A 29 February row with a non-leap
                        // year becomes 28 February.
                        DateTime novaData = new DateTime(ano, dataOriginal.Month, 1).AddDays(dataOriginal.Day - 2);

                        if (novaData.Month == mes)
                        {
                            // decimal.Parse reads the percentage text in the current culture, the
                            // same culture its ToString produced it in.
                            listaPesos.Add(new PesoPercentual
                            {
                                MTA_DATA = novaData,
                                MTA_PESO = decimal.Parse(percentualStr)
                            });
                        }
                    }
                }

                // 🔁 Agora, adiciona a última data da origem, mas substitui o dia pelo do destino
                if (totalLinhas > 0)
                {
                    var ultimaDataOrigem = gridView.GetRowCellValue(totalLinhas - 1, "TPED_DATA_EMISSAO");

                    DateTime dataReferenciaUltimaLinha = Convert.ToDateTime(gridView.GetRowCellValue(totalLinhas - 1, "TPED_DATA_EMISSAO")); // data da última linha da grid de origem
                    // The last day is filled separately, using the day number of the last
                    // suggestion row and the percentage of the first row. With a 1 to 31 March
                    // suggestion, 31 March gets row 0's weight. A day number past the end of the
                    // selected month falls into the next month and is not added.
                    DateTime novaDataParaUltima = new DateTime(ano, mes, 1).AddDays(dataReferenciaUltimaLinha.Day - 1);

                    var percentualPrimeiraLinha = gridView.GetRowCellValue(0, "PERCENTUAL_DO_DIA");

                    // dataOriginal is declared here only so that TryParse can confirm the last
                    // row's date parses; novaDataParaUltima was already built from the Convert
                    // call above.
                    if (ultimaDataOrigem != null &&
                        percentualPrimeiraLinha != null &&
                        DateTime.TryParse(ultimaDataOrigem.ToString(), out DateTime dataOriginal))
                    {
                        string percentualStr = percentualPrimeiraLinha.ToString();

                        if (novaDataParaUltima.Month == mes)
                        {
                            listaPesos.Add(new PesoPercentual
                            {
                                MTA_DATA = novaDataParaUltima,
                                MTA_PESO = decimal.Parse(percentualStr)
                            });
                        }
                    }
                }

                this.gridControlPesos.DataSource = listaPesos;
                this.gridViewPesos.PopulateColumns();

                // Define ordem visual das colunas
                this.gridViewPesos.Columns["DiaSemana"].VisibleIndex = 0;
                this.gridViewPesos.Columns["MTA_DATA"].VisibleIndex = 1;
                this.gridViewPesos.Columns["MTA_PESO"].VisibleIndex = 2;
                this.gridViewPesos.OptionsView.ShowFooter = true;

                // Define rótulos e formatação
                gridViewPesos.Columns["MTA_DATA"].Caption = "Data";
                gridViewPesos.Columns["DiaSemana"].Caption = "Dia";
                gridViewPesos.Columns["MTA_PESO"].Caption = "Peso";
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatType = FormatType.Numeric;
                gridViewPesos.Columns["MTA_PESO"].DisplayFormat.FormatString = "p2";

                gridViewPesos.Columns["MTA_PESO"].Summary.Clear();
                gridViewPesos.Columns["MTA_PESO"].Summary.Add(
                    DevExpress.Data.SummaryItemType.Sum,
                    "MTA_PESO",
                    "{0:P2}");

                gridViewPesos.Columns["MTA_PESO"].OptionsColumn.AllowEdit = true;

                // The last-day row is appended after the loop, so the view is sorted by date to
                // show it in calendar order. The save loop reads rows in this sorted view order.
                gridViewPesos.ClearSorting();
                gridViewPesos.SortInfo.Add(gridViewPesos.Columns["MTA_DATA"], DevExpress.Data.ColumnSortOrder.Ascending);


                gridViewPesos.RefreshData();
                gridViewPesos.BestFitColumns();

                // Atualiza gráfico e preenche demais colunas
                atualizaGraficoMeta();
                inserirValorGridMeta();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                    this.splashScreenManager1.CloseWaitForm();
            }
        }        
    }
}
