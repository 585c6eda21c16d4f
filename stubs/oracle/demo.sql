-- Stand-in for the ERP's Oracle database: demo rows for the dashboard, run on a database made by
-- erp.sql. Dates are computed from today (local time), so every period of the dashboard has
-- sales: the last 70 days, the same stretch one year back (to 35 days after today's date a year
-- ago) and two years back (40 days before to 35 days after). Stores 2, 3 and 4 sell; store 5
-- exists for the remote store link. Prices are 10% lower a year back, 20% two years back.
-- Orders of the last 7 days are open (TPED_PEDIDO_VENDA), older ones archived (history).

INSERT INTO TUND_UNIDADE VALUES
    (1, 'LOJA MATRIZ'), (2, 'LOJA SALVADOR'), (3, 'LOJA FSA'), (4, 'LOJA VCA'), (5, 'LOJA ILHEUS');

INSERT INTO TSYS_USUARIO VALUES
    (1, 'ADMINISTRADOR DEMO'), (2, 'OPERADOR DEMO'), (3, 'GERENTE LOJA FSA'), (4, 'CAIXA LOJA VCA');

INSERT INTO TFOR_FORNECEDOR VALUES
    (101, 'DISTRIBUIDORA ALFA BEBIDAS LTDA'), (102, 'CERVEJARIA BETA S/A'), (103, 'CEREALISTA GAMA LTDA'),
    (104, 'ALIMENTOS DELTA S/A'), (105, 'COSMETICOS EPSILON LTDA'), (106, 'QUIMICA ZETA INDUSTRIA LTDA'),
    (107, 'LATICINIOS ETA LTDA'), (108, 'UTILIDADES THETA LTDA');

INSERT INTO TMER_GRUPO_MERCADORIA VALUES
    (1, 'BEBIDAS'), (2, 'MERCEARIA'), (3, 'HIGIENE'), (4, 'LIMPEZA'), (5, 'PERECIVEIS'), (6, 'BAZAR');

INSERT INTO TMER_SUBGRUPO_MERCADORIA VALUES
    (101, 'REFRIGERANTES'), (102, 'CERVEJAS'), (103, 'AGUAS'), (201, 'GRAOS'), (202, 'MASSAS'),
    (203, 'ENLATADOS'), (301, 'SABONETES'), (302, 'CABELOS'), (401, 'ROUPAS'), (402, 'DESINFETANTES'),
    (501, 'LATICINIOS'), (502, 'FRIOS'), (601, 'UTILIDADES'), (602, 'DESCARTAVEIS');

CREATE TEMP TABLE PRODUTO (IDX, COD, NOME, GRUPO, SUBGRUPO, FORNECEDOR, PRECO);
INSERT INTO PRODUTO VALUES
    ( 0, 1001, 'REFRIGERANTE COLA 2L',          1, 101, 101,   9.49),
    ( 1, 1002, 'REFRIGERANTE GUARANA 2L',       1, 101, 101,   8.29),
    ( 2, 1003, 'CERVEJA PILSEN LATA CX12',      1, 102, 102,  39.90),
    ( 3, 1004, 'CERVEJA PREMIUM LONG NECK CX6', 1, 102, 102,  34.50),
    ( 4, 1005, 'AGUA MINERAL 1,5L',             1, 103, 101,   2.99),
    ( 5, 1006, 'AGUA DE COCO 1L',               1, 103, 101,  12.90),
    ( 6, 2001, 'ARROZ TIPO 1 5KG',              2, 201, 103,  27.90),
    ( 7, 2002, 'FEIJAO CARIOCA 1KG',            2, 201, 103,   8.99),
    ( 8, 2003, 'MACARRAO ESPAGUETE 500G',       2, 202, 104,   4.79),
    ( 9, 2004, 'LASANHA SEMOLA 500G',           2, 202, 104,   7.49),
    (10, 2005, 'MILHO VERDE LATA 200G',         2, 203, 104,   3.89),
    (11, 2006, 'AZEITE EXTRA VIRGEM 500ML',     2, 203, 104,  46.90),
    (12, 3001, 'SABONETE HIDRATANTE 90G',       3, 301, 105,   2.49),
    (13, 3002, 'SABONETE LIQUIDO KIT 3UN',      3, 301, 105,  24.90),
    (14, 3003, 'SHAMPOO ANTICASPA 400ML',       3, 302, 105,  22.90),
    (15, 3004, 'CONDICIONADOR 400ML',           3, 302, 105,  19.90),
    (16, 3005, 'CREME DENTAL 90G',              3, 301, 105,   5.99),
    (17, 3006, 'KIT SHAMPOO E CONDICIONADOR',   3, 302, 105,  54.90),
    (18, 4001, 'DETERGENTE LIQUIDO 500ML',      4, 401, 106,   2.79),
    (19, 4002, 'SABAO EM PO 1,6KG',             4, 401, 106,  21.90),
    (20, 4003, 'AMACIANTE 2L',                  4, 401, 106,  16.90),
    (21, 4004, 'DESINFETANTE 2L',               4, 402, 106,  11.50),
    (22, 4005, 'AGUA SANITARIA 2L',             4, 402, 106,   6.49),
    (23, 4006, 'LIMPADOR MULTIUSO 500ML',       4, 402, 106,   5.29),
    (24, 5001, 'LEITE INTEGRAL 1L',             5, 501, 107,   5.49),
    (25, 5002, 'QUEIJO MUSSARELA KG',           5, 502, 107,  44.90),
    (26, 5003, 'IOGURTE MORANGO 170G',          5, 501, 107,   3.29),
    (27, 5004, 'PRESUNTO COZIDO KG',            5, 502, 107,  35.90),
    (28, 5005, 'MANTEIGA 200G',                 5, 501, 107,  13.90),
    (29, 5006, 'REQUEIJAO 200G',                5, 501, 107,   9.99),
    (30, 6001, 'COPO DESCARTAVEL 200ML C/100',  6, 602, 108,   6.90),
    (31, 6002, 'PANO DE PRATO',                 6, 601, 108,   8.50),
    (32, 6003, 'JOGO DE PANELAS 5 PECAS',       6, 601, 108, 189.90),
    (33, 6004, 'GARRAFA TERMICA 1L',            6, 601, 108,  59.90),
    (34, 6005, 'GUARDANAPO C/50',               6, 602, 108,   3.49),
    (35, 6006, 'PRATO DESCARTAVEL C/10',        6, 602, 108,   4.99);

INSERT INTO TMER_MERCADORIA
SELECT COD, NOME, 'REF-' || COD, GRUPO, SUBGRUPO FROM PRODUTO;

-- Average cost: 55% to 79% of the price, a little different in each store.
INSERT INTO TMER_ESTOQUE
SELECT P.COD, U.TUND_UNIDADE_PK, round(P.PRECO * (0.55 + (P.COD % 7) * 0.04) * (1 + (U.TUND_UNIDADE_PK - 3) * 0.02), 4), P.FORNECEDOR
FROM PRODUTO P, TUND_UNIDADE U;

CREATE TEMP TABLE DIA AS
WITH RECURSIVE N(I) AS (SELECT -70 UNION ALL SELECT I + 1 FROM N WHERE I < 35)
SELECT date('now', 'localtime', I || ' days') AS DIA, 1.0 AS FATOR FROM N WHERE I <= 0
UNION ALL SELECT date('now', 'localtime', '-1 years', I || ' days'), 0.9 FROM N
UNION ALL SELECT date('now', 'localtime', '-2 years', I || ' days'), 0.8 FROM N WHERE I >= -40;

-- 3 to 15 orders a day per store, more on Fridays and Saturdays; store 2 sells most.
CREATE TEMP TABLE PEDIDO AS
WITH RECURSIVE K(J) AS (SELECT 1 UNION ALL SELECT J + 1 FROM K WHERE J < 16)
SELECT 100000 + row_number() OVER (ORDER BY D.DIA, L.LOJA, K.J) AS NUM, D.DIA, D.FATOR, L.LOJA
FROM DIA D, (SELECT 2 AS LOJA UNION ALL SELECT 3 UNION ALL SELECT 4) L, K
WHERE K.J <= 5 + (CAST(julianday(D.DIA) AS INTEGER) * 3 + L.LOJA * 5) % 5 + CASE L.LOJA WHEN 2 THEN 3 WHEN 3 THEN 1 ELSE 0 END
    + CASE strftime('%w', D.DIA) WHEN '5' THEN 2 WHEN '6' THEN 3 WHEN '0' THEN -2 ELSE 0 END;

-- 1 to 4 items per order.
CREATE TEMP TABLE ITEM AS
WITH RECURSIVE M(J) AS (SELECT 0 UNION ALL SELECT J + 1 FROM M WHERE J < 3)
SELECT O.NUM, O.LOJA, P.COD,
    1 + (O.NUM + M.J) % (2 + P.COD % 4) AS QTDE,
    round(P.PRECO * O.FATOR, 2) AS PRECO,
    (O.NUM + M.J) % 4 AS DESCONTO
FROM PEDIDO O
JOIN M ON M.J <= O.NUM % 4
JOIN PRODUTO P ON P.IDX = (O.NUM * 7 + M.J * 17 + O.LOJA * 5) % 36;

CREATE TEMP TABLE ITEM_VALOR AS
SELECT NUM, LOJA, COD, QTDE, PRECO, round(QTDE * PRECO, 2) AS TOTAL,
    round(round(QTDE * PRECO, 2) * (1 - DESCONTO * 0.02), 2) AS LIQUIDO
FROM ITEM;

-- Every 23rd order is cancelled ('CL'), every 31st a transfer ('TR'); checkouts 1-4, 1-3, 1-2.
CREATE TEMP TABLE PEDIDO_VALOR AS
SELECT O.NUM, O.LOJA, O.DIA || ' 00:00:00' AS EMISSAO,
    printf('%02d:%02d:%02d', 8 + ((O.NUM * 5) % 14 + (O.NUM * 11) % 13) / 2, (O.NUM * 13) % 60, (O.NUM * 29) % 60) AS HORA,
    1 + (O.NUM / 4) % (6 - O.LOJA) AS CAIXA,
    I.TOTAL, I.LIQUIDO,
    CASE WHEN O.NUM % 23 = 0 THEN 'CL' ELSE 'MA' END AS STATUS,
    CASE WHEN O.NUM % 31 = 0 THEN 'TR' ELSE 'VM' END AS NATUREZA,
    O.DIA >= date('now', 'localtime', '-6 days') AS ABERTO
FROM PEDIDO O
JOIN (SELECT NUM, sum(TOTAL) AS TOTAL, sum(LIQUIDO) AS LIQUIDO FROM ITEM_VALOR GROUP BY NUM) I ON I.NUM = O.NUM;

INSERT INTO TPED_PEDIDO_VENDA
SELECT NUM, LOJA, EMISSAO, HORA, CAIXA, TOTAL, LIQUIDO, STATUS, NATUREZA FROM PEDIDO_VALOR WHERE ABERTO;
INSERT INTO TPED_HISTORICO_VENDA
SELECT NUM, LOJA, EMISSAO, HORA, CAIXA, TOTAL, LIQUIDO, STATUS, NATUREZA FROM PEDIDO_VALOR WHERE NOT ABERTO;
INSERT INTO TPED_PEDIDO_VENDA_ITEM
SELECT I.NUM, I.LOJA, I.COD, I.QTDE, I.PRECO, I.TOTAL, I.LIQUIDO FROM ITEM_VALOR I JOIN PEDIDO P ON P.NUM = I.NUM WHERE P.DIA >= date('now', 'localtime', '-6 days');
INSERT INTO TPED_HISTORICO_VENDA_ITEM
SELECT I.NUM, I.LOJA, I.COD, I.QTDE, I.PRECO, I.TOTAL, I.LIQUIDO FROM ITEM_VALOR I JOIN PEDIDO P ON P.NUM = I.NUM WHERE P.DIA < date('now', 'localtime', '-6 days');

-- Customer returns on about a third of the days (always today), one product each; some older
-- ones are still open or print-only, so the dashboard leaves them out.
CREATE TEMP TABLE DEVOLUCAO AS
SELECT 500000 + row_number() OVER (ORDER BY D.DIA, L.LOJA) AS CODIGO, D.DIA, D.FATOR, L.LOJA,
    CAST(julianday(D.DIA) AS INTEGER) + L.LOJA AS CHAVE
FROM DIA D, (SELECT 2 AS LOJA UNION ALL SELECT 3 UNION ALL SELECT 4) L
WHERE (CAST(julianday(D.DIA) AS INTEGER) + L.LOJA) % 3 = 0 OR D.DIA = date('now', 'localtime');

INSERT INTO TMOV_EXTRA
SELECT V.CODIGO, V.LOJA, 'DC', CASE WHEN V.CHAVE % 5 = 0 AND V.DIA < date('now', 'localtime') THEN 'AB' ELSE 'CL' END,
    CASE WHEN V.CHAVE % 7 = 0 AND V.DIA < date('now', 'localtime') THEN 'S' ELSE 'N' END, V.DIA || ' 00:00:00',
    round((1 + V.CHAVE % 2) * round(P.PRECO * V.FATOR, 2), 2)
FROM DEVOLUCAO V JOIN PRODUTO P ON P.IDX = (V.CHAVE * 5) % 36;

INSERT INTO TMOV_EXTRA_ITEM
SELECT V.CODIGO, P.COD, 1 + V.CHAVE % 2
FROM DEVOLUCAO V JOIN PRODUTO P ON P.IDX = (V.CHAVE * 5) % 36;
