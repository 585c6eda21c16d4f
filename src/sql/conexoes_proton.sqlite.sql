-- Conexões das lojas no arquivo local de parâmetros (DBParametros.db / DBParametrosWelsaNix.db).
-- ativo é INTEGER (1/0): o código compara ativo.ToString() com "1" e também usa Convert.ToBoolean.
-- conexaoLocal é BOOLEAN: o código grava o texto "True"/"False" ou um bool e lê com Convert.ToBoolean.
CREATE TABLE conexoes_proton (
    id           INTEGER PRIMARY KEY AUTOINCREMENT,
    nome         TEXT,
    empresa      TEXT,
    hostLocal    TEXT,
    hostRemoto   TEXT,
    porta        TEXT,
    sid          TEXT,
    user         TEXT,
    pass         TEXT,
    ativo        INTEGER,
    codUnidade   TEXT,      -- lista de unidades separadas por vírgula, ex.: 1,3
    conexaoLocal BOOLEAN
);
