-- Tabelas próprias do DashBoard no esquema DBAUSER do Oracle: metas mensais por unidade, pesos
-- diários das metas, usuários do programa e as unidades que cada usuário acessa.
-- Os tipos seguem o Oracle; o mesmo texto cria as tabelas no substituto (SQLite) do Oracle.

CREATE TABLE BIG_METAS (
    MTA_UNIDADE_FK_PK  NUMBER(6)    NOT NULL,
    MTA_MES_ANO        DATE         NOT NULL,   -- primeiro dia do mês
    MTA_DIAS_UTEIS     NUMBER(2),
    MTA_META           NUMBER(14,2),
    MTA_BIG_META       NUMBER(14,2),
    MTA_META_TKT_MEDIO NUMBER(14,4),
    CONSTRAINT PK_BIG_METAS PRIMARY KEY (MTA_UNIDADE_FK_PK, MTA_MES_ANO)
);

CREATE TABLE BIG_METAS_PESO (
    MTA_UNIDADE_FK_PK  NUMBER(6)    NOT NULL,
    MTA_DATA           DATE         NOT NULL,
    MTA_PESO           NUMBER(7,4),             -- fração do mês: os dias somam 1
    CONSTRAINT PK_BIG_METAS_PESO PRIMARY KEY (MTA_UNIDADE_FK_PK, MTA_DATA)
);

CREATE TABLE BIG_USUARIOS (
    USU_USUARIO_FK_PK  NUMBER(9)    NOT NULL,   -- código do usuário no ERP (TSYS_USUARIO)
    USU_ADMIN          VARCHAR2(1),             -- 'S' ou 'N'
    USU_SENHA          VARCHAR2(60),
    USU_DIRETORIA      VARCHAR2(1),             -- 'S' ou 'N'
    CONSTRAINT PK_BIG_USUARIOS PRIMARY KEY (USU_USUARIO_FK_PK)
);

CREATE TABLE BIG_USUARIOS_ACESSOS (
    USU_USUARIO_FK_PK  NUMBER(9)    NOT NULL,
    USU_COD_UNIDADE    NUMBER(6)    NOT NULL,
    CONSTRAINT PK_BIG_USUARIOS_ACESSOS PRIMARY KEY (USU_USUARIO_FK_PK, USU_COD_UNIDADE)
);
