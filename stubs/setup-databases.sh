#!/usr/bin/env bash
# Stand-in for the ERP's Oracle servers: creates the demo databases the program needs in <folder>,
# only those that are missing:
#   <folder>/oracle/PROTON.db      ERP service PROTON (App.config OracleProton): stubs/oracle/erp.sql + demo.sql
#   <folder>/oracle/DBAUSER.db     the program's own tables (schema DBAUSER): src/sql/dbauser.sql + demo-dbauser.sql
#   <folder>/oracle/LOJA02.db ...  one service per store link (stores 2, 3, 4): erp.sql + lojas.sql
#   <folder>/DBParametros.db, <folder>/DBParametrosWelsaNix.db   local store links (conexoes_proton)
# The Oracle client stand-in finds the services in the folder named by ORACLE_STANDIN_DIR
# (default: ./oracle under the program's working folder).
set -euo pipefail

dest="${1:?usage: setup-databases.sh <folder>}"
stubs="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
sql="$stubs/../src/sql"
mkdir -p "$dest/oracle"
dest="$(cd "$dest" && pwd)"

# create <file> <sqlite3 arguments...>: builds into a temporary file, then moves it in place.
create() {
    local file="$1"; shift
    [ -f "$file" ] && return 0
    rm -f "$file.tmp"
    sqlite3 -bail "$file.tmp" "$@" > /dev/null
    mv "$file.tmp" "$file"
}

create "$dest/oracle/PROTON.db" ".read $stubs/oracle/erp.sql" ".read $stubs/oracle/demo.sql"
create "$dest/oracle/DBAUSER.db" ".read $sql/dbauser.sql" "ATTACH '$dest/oracle/PROTON.db' AS ERP" ".read $stubs/oracle/demo-dbauser.sql"
for loja in 2 3 4; do
    create "$dest/oracle/LOJA0$loja.db" ".read $stubs/oracle/erp.sql" "ATTACH '$dest/oracle/PROTON.db' AS ERP" \
        ".parameter set @loja $loja" ".read $stubs/oracle/lojas.sql"
done
for file in DBParametros.db DBParametrosWelsaNix.db; do
    create "$dest/$file" ".read $sql/conexoes_proton.sqlite.sql" ".read $stubs/conexoes_demo.sql"
done
