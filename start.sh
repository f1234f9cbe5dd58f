#!/usr/bin/env bash
# Builds the site, creates the database from its schema when missing, and serves it with
# fastcgi-mono-server4 behind nginx on http://127.0.0.1:${PORT:-8080}/ until stopped.
set -euo pipefail
cd "$(dirname "$0")"
SRC=$(pwd)/src
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
[ "${SKIP_BUILD:-0}" = 1 ] || dotnet build src -nologo -v q
[ -f src/App_Data/Enterprise.db ] || sqlite3 src/App_Data/Enterprise.db < src/App_Data/Enterprise.sql

RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $RUN; fastcgi_temp_path $RUN; proxy_temp_path $RUN; uwsgi_temp_path $RUN; scgi_temp_path $RUN;
  server {
    listen 127.0.0.1:$PORT;
    root $SRC;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 --applications=/:"$SRC" --socket=tcp:127.0.0.1:"$FCGI_PORT" &
FCGI=$!
trap 'kill $FCGI 2>/dev/null; rm -rf "$RUN"' EXIT
echo "Serving http://127.0.0.1:$PORT/SysManage/sLogin.aspx"
nginx -c "$RUN/nginx.conf" -g 'daemon off;'
