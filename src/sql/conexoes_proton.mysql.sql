-- Cópia na nuvem (MySQL/MariaDB) das conexões das lojas, com as mesmas colunas do arquivo local.
-- conexaoLocal é texto "True"/"False": o código grava ora um bool (1/0), ora o texto do valor lido
-- ("True"/"False"), e lê com Convert.ToBoolean; os gatilhos guardam 1/0 como "True"/"False".
CREATE TABLE IF NOT EXISTS conexoes_proton (
    id           INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nome         VARCHAR(100),
    empresa      VARCHAR(20),
    hostLocal    VARCHAR(100),
    hostRemoto   VARCHAR(100),
    porta        VARCHAR(10),
    sid          VARCHAR(50),
    user         VARCHAR(50),
    pass         VARCHAR(60),
    ativo        TINYINT(1),
    codUnidade   VARCHAR(100),
    conexaoLocal VARCHAR(5)
);

CREATE TRIGGER IF NOT EXISTS conexoes_proton_bi BEFORE INSERT ON conexoes_proton FOR EACH ROW
    SET NEW.conexaoLocal = CASE NEW.conexaoLocal WHEN '1' THEN 'True' WHEN '0' THEN 'False' ELSE NEW.conexaoLocal END;

CREATE TRIGGER IF NOT EXISTS conexoes_proton_bu BEFORE UPDATE ON conexoes_proton FOR EACH ROW
    SET NEW.conexaoLocal = CASE NEW.conexaoLocal WHEN '1' THEN 'True' WHEN '0' THEN 'False' ELSE NEW.conexaoLocal END;
