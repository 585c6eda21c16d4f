-- Stand-in for the ERP's Oracle database: demo rows of the program's own DBAUSER tables, run on
-- a database made by src/sql/dbauser.sql with the ERP demo database attached (it reads last
-- year's sales). This month's goal of stores 2, 3 and 4 is last year's same month plus 10%
-- (BiG goal plus 30%), the daily weights share the month evenly, and two users can log in:
-- 1 (admin, password "admin") and 2 (not admin, password "demo").

INSERT INTO BIG_METAS (MTA_UNIDADE_FK_PK, MTA_MES_ANO, MTA_DIAS_UTEIS, MTA_META, MTA_BIG_META, MTA_META_TKT_MEDIO)
SELECT TPED_UNIDADE_FK_PK, date('now', 'localtime', 'start of month') || ' 00:00:00',
    CAST(strftime('%d', date('now', 'localtime', 'start of month', '+1 month', '-1 day')) AS INTEGER),
    round(sum(TPED_VALOR_TOTAL_PEDIDO) * 1.10 / 100) * 100,
    round(sum(TPED_VALOR_TOTAL_PEDIDO) * 1.30 / 100) * 100,
    round(sum(TPED_VALOR_TOTAL_PEDIDO) / count(*) * 1.05, 2)
FROM TPED_HISTORICO_VENDA
WHERE TPED_UNIDADE_FK_PK IN (2, 3, 4) AND TPED_STATUS_PEDIDO = 'MA' AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
    AND TPED_DATA_EMISSAO BETWEEN date('now', 'localtime', 'start of month', '-1 years') || ' 00:00:00'
    AND date('now', 'localtime', 'start of month', '-1 years', '+1 month', '-1 day') || ' 00:00:00'
GROUP BY TPED_UNIDADE_FK_PK;

-- Even weights with 4 decimals; the last day takes the rest, so each month sums to 1.
INSERT INTO BIG_METAS_PESO (MTA_UNIDADE_FK_PK, MTA_DATA, MTA_PESO)
WITH RECURSIVE
    MES(DIAS) AS (SELECT CAST(strftime('%d', date('now', 'localtime', 'start of month', '+1 month', '-1 day')) AS INTEGER)),
    D(N) AS (SELECT 1 UNION ALL SELECT N + 1 FROM D, MES WHERE N < MES.DIAS)
SELECT M.MTA_UNIDADE_FK_PK, date('now', 'localtime', 'start of month', (D.N - 1) || ' days') || ' 00:00:00',
    CASE WHEN D.N < MES.DIAS THEN round(1.0 / MES.DIAS, 4) ELSE round(1 - (MES.DIAS - 1) * round(1.0 / MES.DIAS, 4), 4) END
FROM BIG_METAS M, D, MES;

INSERT INTO BIG_USUARIOS (USU_USUARIO_FK_PK, USU_ADMIN, USU_SENHA, USU_DIRETORIA) VALUES
    (1, 'S', 'admin', 'S'),
    (2, 'N', 'demo', 'N');

INSERT INTO BIG_USUARIOS_ACESSOS (USU_USUARIO_FK_PK, USU_COD_UNIDADE) VALUES
    (1, 2), (1, 3), (1, 4), (2, 3);
