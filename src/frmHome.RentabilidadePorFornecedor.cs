/*
 * Builds a chart of profit over net sales value per supplier from an Oracle database, for either
 * every unit in the selection or only the unit focused in the summary grid. The method shows a
 * wait form, opens a connection and picks a title and query from the toggle and the top-N combo.
 * It binds the unit and date parameters, loads the result into a DataTable and hands that table to
 * the chart's first series. It reads the form's shared state: the unidades list, the
 * maximizeRentabilidade flag and the filter controls. Any exception becomes a message box, and the
 * finally block always restores the cursor and closes the wait form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Oracle.ManagedDataAccess.Client;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reloads the supplier margin chart from the current filters. Nothing is returned; the
        /// result is the new data source and title on chartControlRentabilidade.
        /// </summary>
        private void rentabilidadePorFornecedor()
        {
            try
            {
                // A wait form still open from an earlier load is closed first, so that only one is
                // shown while this load runs.
                if ( splashScreenManager1.IsSplashFormVisible )
                {
                    splashScreenManager1.CloseWaitForm();
                }

                splashScreenManager1.ShowWaitForm(); splashScreenManager1.SetWaitFormCaption( "Aguarde" ); splashScreenManager1.SetWaitFormDescription( "Carregando Margem Bruta Forncededor" );

                // The connection string is looked up by the "OracleProton" key. The using block
                // disposes the connection when it is left, including when an exception jumps to
                // the catch below.
                using ( OracleConnection cn = new OracleConnection( Conexao.getconnString( "OracleProton" ) ) )
                {
                    cn.Open();
                    using ( OracleCommand cmd = new OracleCommand() )
                    {
                        // Parameters are matched by name rather than by position. The unit
                        // parameter is added before the two dates, and :unidade appears several
                        // times in the per-unit query, so positional binding would pair values
                        // with the wrong placeholders. With name binding, one parameter fills
                        // every occurrence of its name.
                        cmd.BindByName = true;
                        cmd.Connection = cn;

                        // An empty filter means no row limit. Whatever is set here is appended
                        // after the outer query's closing parenthesis in both branches.
                        string filter = string.Empty;

                        if ( cmbRentabilidade.Text == "TODOS" )
                        {
                            chartControlRentabilidade.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
                        }
                        else
                        {
                            filter = "WHERE ROWNUM <= " + int.Parse( cmbRentabilidade.Text );

                            if ( maximizeRentabilidade )
                                chartControlRentabilidade.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
                            else
                                chartControlRentabilidade.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
                        }

                        // When the toggle is on, the query covers every unit in the unidades list.
                        // When it is off, it covers only the unit in the focused row of
                        // gridViewResumo.
                        if ( toggleSwitchAgrupaamento.IsOn )
                        {
                            ChartTitle ct = new ChartTitle();
                            ct.Font = new Font( "Tahoma", 14.25F );
                            ct.Text = ( filter == string.Empty ? "" : "Top " + cmbRentabilidade.Text + " - " ) + "M. Bruta por Fornec.";
                            // Clearing before adding keeps exactly one title on the chart, however
                            // many times the chart is reloaded.
                            chartControlRentabilidade.Titles.Clear();
                            chartControlRentabilidade.Titles.AddRange( new DevExpress.XtraCharts.ChartTitle[] { ct } );

                            // Current sales (TPED_PEDIDO_VENDA*) and archived sales
                            // (TPED_HISTORICO_VENDA*) are each summed per supplier, stacked with
                            // UNION ALL, then grouped again. This merges a supplier that has rows
                            // in both sources into one row. Margin is total profit over total net
                            // value, not an average of ratios. For example, 1000 sold with 250
                            // profit in current sales plus 500 sold with 50 profit in archived
                            // sales gives 300 / 1500 = 0.2. ROUND keeps four decimals of that
                            // fraction. Profit per item is net item value minus quantity times the
                            // stock's real average cost, taken for the same unit as the sale. A
                            // supplier whose net value sums to zero has no margin and is left out.
                            cmd.CommandText = @"SELECT 
	                                                    TMER_FORNECEDOR_PRINCIPAL_FK || ' - ' || TFOR_NOME_RAZAO AS FORNECEDOR,
	                                                    ROUND( LUCRO / VALOR, 4 ) AS RENTABILIDADE  
	                                                    FROM
	                                                    (
                                                        SELECT
	                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
	                                                        TFOR_NOME_RAZAO,
	                                                        SUM(VALOR) as VALOR,
		                                                    SUM(LUCRO) as LUCRO
                                                        FROM
	                                                        (
	                                                        SELECT
		                                                        TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_FORNECEDOR.TFOR_NOME_RAZAO,
		                                                        SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
		                                                        SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM - ( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) ) AS LUCRO 
	                                                        FROM
		                                                        TPED_PEDIDO_VENDA_ITEM
		                                                        LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
		                                                        LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK 
	                                                        WHERE
		                                                        TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
		                                                        AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK 
		                                                        AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal  
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_NOME_RAZAO
                                                        UNION ALL
	                                                        SELECT
		                                                        TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_FORNECEDOR.TFOR_NOME_RAZAO,
		                                                        SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
		                                                        SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM - ( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) ) AS LUCRO 
	                                                        FROM
		                                                        TPED_HISTORICO_VENDA_ITEM
		                                                        LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
		                                                        LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK 
	                                                        WHERE
		                                                        TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN( " + unidades + @" ) AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN( " + unidades + @" ) AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
		                                                        AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK 
		                                                        AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_NOME_RAZAO 
	                                                        ) 
                                                        GROUP BY
	                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
	                                                        TFOR_NOME_RAZAO
                                                        HAVING SUM(VALOR) <> 0
                                                        ORDER BY
	                                                        ROUND( LUCRO / VALOR, 4 ) DESC
                                                    	    ) "
                                   + filter;
                        }
                        else
                        {
                            // The per-unit branch builds its title from the focused grid row
                            // rather than from the top-N setting.
                            ChartTitle ct = new ChartTitle();
                            ct.Font = new Font( "Tahoma", 14.25F );
                            // Column 1 of the focused summary row supplies the title text, and
                            // column 0 of the same row supplies the unit bound further down. Both
                            // must refer to the same unit.
                            ct.Text = gridViewResumo.GetRowCellValue( gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[1] ).ToString() + " - Rentb. por Fornc.";
                            chartControlRentabilidade.Titles.Clear();
                            chartControlRentabilidade.Titles.AddRange( new DevExpress.XtraCharts.ChartTitle[] { ct } );

                            // This query matches the all-units query above: the same two sources,
                            // margin formula, zero-value exclusion and descending order. The
                            // difference is that every unit check uses the :unidade bind variable
                            // instead of the concatenated list. With a single bound value, each IN
                            // ( :unidade ) acts as an equality test. The top-N filter is still
                            // appended, so the row limit applies here too.
                            cmd.CommandText = @"SELECT 
	                                                    TMER_FORNECEDOR_PRINCIPAL_FK || ' - ' || TFOR_NOME_RAZAO AS FORNECEDOR,
	                                                    ROUND( LUCRO / VALOR, 4 ) AS RENTABILIDADE  
	                                                    FROM
	                                                    (
                                                        SELECT
	                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
	                                                        TFOR_NOME_RAZAO,
	                                                        SUM(VALOR) as VALOR,
		                                                    SUM(LUCRO) as LUCRO
                                                        FROM
	                                                        (
	                                                        SELECT
		                                                        TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_FORNECEDOR.TFOR_NOME_RAZAO,
		                                                        SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
		                                                        SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM - ( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) ) AS LUCRO 
	                                                        FROM
		                                                        TPED_PEDIDO_VENDA_ITEM
		                                                        LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
		                                                        LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK 
	                                                        WHERE
		                                                        TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( :unidade ) 
                                                                AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( :unidade ) 
                                                                AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( :unidade ) 
                                                                AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
		                                                        AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK 
		                                                        AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal  
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_NOME_RAZAO
                                                        UNION ALL
	                                                        SELECT
		                                                        TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_FORNECEDOR.TFOR_NOME_RAZAO,
		                                                        SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
		                                                        SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM - ( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) ) AS LUCRO 
	                                                        FROM
		                                                        TPED_HISTORICO_VENDA_ITEM
		                                                        LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
		                                                        LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
		                                                        LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK 
	                                                        WHERE
		                                                        TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( :unidade ) 
                                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN( :unidade ) 
                                                                    AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN( :unidade ) 
                                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
		                                                            AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK 
		                                                            AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                                            AND TPED_STATUS_PEDIDO = 'MA' 
		                                                            AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
		                                                        TFOR_NOME_RAZAO 
	                                                        ) 
                                                        GROUP BY
	                                                        TMER_FORNECEDOR_PRINCIPAL_FK,
	                                                        TFOR_NOME_RAZAO
                                                        HAVING SUM(VALOR) <> 0
                                                        ORDER BY
	                                                        ROUND( LUCRO / VALOR, 4 ) DESC
                                                    	    ) "
                                    + filter;

                            // The unit from column 0 of the focused row is bound as a string.
                            // Because of name binding, this one parameter serves all six :unidade
                            // placeholders.
                            cmd.Parameters.Add( new OracleParameter( "unidade", gridViewResumo.GetRowCellValue( gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[0] ).ToString() ) );
                        }

                        // Both date editors' values are bound as Oracle dates for the BETWEEN test
                        // in both branches. BETWEEN includes both ends, so sales on the start date
                        // and on the end date are counted.
                        cmd.Parameters.Add( "datainicial", OracleDbType.Date ).Value = dtpStartDate.EditValue;
                        cmd.Parameters.Add( "datafinal", OracleDbType.Date ).Value = dtpEndDate.EditValue;

                        // The command text and all parameters must be in place before this call.
                        // The query runs once, and the reader is consumed by the DataTable below.
                        OracleDataReader rdr = cmd.ExecuteReader();

                        // The table's columns take the SQL aliases FORNECEDOR and RENTABILIDADE.
                        // These names must match the argument and value members set on the series,
                        // or the chart will find no data.
                        DataTable dt = new DataTable();
                        dt.Load( rdr );

                        // The previous table is detached before the data members are set, and the
                        // new table is attached only after they are in place.
                        chartControlRentabilidade.Series[0].DataSource = null;
                        // Each point's argument is the label "code - name" built in the query by
                        // concatenating the supplier key and the company name.
                        chartControlRentabilidade.Series[0].ArgumentDataMember = "FORNECEDOR";
                        // Values are the rounded fraction from the query, not a percentage. A
                        // supplier with 300 profit on 1500 net value is plotted as 0.2.
                        chartControlRentabilidade.Series[0].ValueDataMembers.AddRange( new string[] { "RENTABILIDADE" } );
                        chartControlRentabilidade.Series[0].DataSource = dt;
                    }
                }
            }
            catch ( Exception ex )
            {
                // The cursor is reset and the wait form is closed before the message box opens, so
                // the message is not left behind the wait form.
                this.Cursor = Cursors.Default;

                if ( splashScreenManager1.IsSplashFormVisible )
                {
                    splashScreenManager1.CloseWaitForm();
                }

                // Only the exception message is shown, and the chart keeps whatever data it had
                // before this load.
                XtraMessageBox.Show( ex.Message );
            }
            finally
            {
                // The finally block runs after both success and failure. On success, this is where
                // the wait form opened at the start gets closed.
                this.Cursor = Cursors.Default;

                // Checking visibility first lets this block follow the catch without closing the
                // wait form a second time.
                if ( splashScreenManager1.IsSplashFormVisible )
                {
                    splashScreenManager1.CloseWaitForm();
                }
            }
        }
    }
}
