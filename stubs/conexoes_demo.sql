-- Stand-in for the stores' Oracle servers: demo rows of conexoes_proton (local settings file, and
-- the cloud copy) pointing at the store services of the Oracle client stand-in on this machine
-- (LOJA02, LOJA03, LOJA04), plus one store whose server is not this machine, so its link fails.
INSERT INTO conexoes_proton (nome, empresa, hostLocal, hostRemoto, porta, sid, user, pass, ativo, codUnidade, conexaoLocal) VALUES
    ('Loja Salvador', '1', 'localhost', '127.0.0.1', '1521', 'LOJA02', 'DBAUSER', 'dbauser', 1, '2', 'True'),
    ('Loja FSA', '1', 'localhost', '127.0.0.1', '1521', 'LOJA03', 'DBAUSER', 'dbauser', 1, '3', 'True'),
    ('Loja VCA', '1', 'loja-vca.invalid', 'localhost', '1521', 'LOJA04', 'DBAUSER', 'dbauser', 1, '4', 'False'),
    ('Loja Ilheus', '1', 'loja-remota.invalid', 'loja-remota.invalid', '1521', 'LOJA05', 'DBAUSER', 'dbauser', 1, '5', 'True');
