#!/usr/bin/env bash
# ./run.sh start [--reload-db]   build, start MariaDB (if not running) and the site on http://127.0.0.1:$HTTP_PORT/
# ./run.sh stop                  stop the site started from this folder and these ports
# ./run.sh test [dotnet test options]   build, load a fresh test database, start the site, run tests/, stop
# Settings from the environment: DB_NAME (auction), HTTP_PORT (8080), FCGI_PORT (9000), SMTP_PORT (2525),
#   SMS_PORT (2580: the SMS gateway stand-in stubs/sms_gateway.py, keeping each SMS as a file in /tmp/auction-run-$HTTP_PORT/sms).
set -euo pipefail
shopt -s nullglob
ROOT=$(cd "$(dirname "$0")" && pwd)
[ "${1:-}" = test ] && DB_NAME=${DB_NAME:-auction_test}
DB_NAME=${DB_NAME:-auction}; HTTP_PORT=${HTTP_PORT:-8080}; FCGI_PORT=${FCGI_PORT:-9000}; SMTP_PORT=${SMTP_PORT:-2525}; SMS_PORT=${SMS_PORT:-2580}
RUN=/tmp/auction-run-$HTTP_PORT
export MONO_IOMAP=all

build() { flock /tmp/auction-build.lock dotnet build "$ROOT/Auction.csproj" -nologo -v q; }

database() {  # $1 = reload: drop and load db/ (and $2.. extra SQL files) anew
  if ! mariadb-admin ping --silent 2>/dev/null; then
    (service mariadb start || (mysqld_safe >/dev/null 2>&1 &)) >/dev/null
    for _ in $(seq 60); do mariadb-admin ping --silent 2>/dev/null && break; sleep 1; done
  fi
  mariadb -e "CREATE USER IF NOT EXISTS 'auction'@'127.0.0.1' IDENTIFIED BY 'auction'; CREATE USER IF NOT EXISTS 'auction'@'localhost' IDENTIFIED BY 'auction'; GRANT ALL ON \`$DB_NAME\`.* TO 'auction'@'127.0.0.1'; GRANT ALL ON \`$DB_NAME\`.* TO 'auction'@'localhost';"
  local reload=$1; shift
  if [ "$reload" = reload ] || ! mariadb -e "USE \`$DB_NAME\`" 2>/dev/null; then
    mariadb -e "DROP DATABASE IF EXISTS \`$DB_NAME\`; CREATE DATABASE \`$DB_NAME\` CHARACTER SET utf8mb4"
    cat "$ROOT/db/schema.sql" "$ROOT"/db/procedures/*.sql "$ROOT"/db/data/*.sql "$@" | mariadb "$DB_NAME"
  fi
  # the SMS gateway links of db/data point at the stand-in on this machine: at the port it runs on
  mariadb "$DB_NAME" -e "UPDATE SmsApi SET APIlink = REGEXP_REPLACE(APIlink, '^http://127[.]0[.]0[.]1:[0-9]+/', 'http://127.0.0.1:$SMS_PORT/')"
}

start() {
  stop
  mkdir -p "$RUN/mail/cur" "$RUN/mail/new" "$RUN/mail/tmp" "$RUN/nginx" "$RUN/sms"  # a Maildir for the SMTP sink
  WEB="$ROOT/Web"; rm -rf "$RUN/Web"  # no copy left from a run with other settings
  if [ "$DB_NAME:$SMTP_PORT" != "auction:2525" ]; then  # another run's settings: serve a copy of Web/ with them
    cp -r "$ROOT/Web" "$RUN/Web"; WEB="$RUN/Web"
    sed -i -e "s/Database=auction;/Database=$DB_NAME;/" -e "s/port=\"2525\"/port=\"$SMTP_PORT\"/" "$WEB/Web.config"
  fi
  # the sink takes the code's long HTML lines, as real mail servers do
  /usr/bin/python3 -c 'import sys, aiosmtpd.smtp as s, aiosmtpd.main as m; s.SMTP.line_length_limit = 1 << 20; m.main(sys.argv[1:])' \
    -n -l "127.0.0.1:$SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$RUN/mail" >"$RUN/smtp.log" 2>&1 &
  echo $! >"$RUN/smtp.pid"
  /usr/bin/python3 "$ROOT/stubs/sms_gateway.py" 127.0.0.1 "$SMS_PORT" "$RUN/sms" >"$RUN/sms.log" 2>&1 &
  echo $! >"$RUN/sms.pid"
  LD_LIBRARY_PATH="$WEB/bin" fastcgi-mono-server4 "/applications=/:$WEB/" "/socket=tcp:127.0.0.1:$FCGI_PORT" >"$RUN/mono.log" 2>&1 &
  echo $! >"$RUN/mono.pid"
  cat >"$RUN/nginx.conf" <<CONF
daemon off; pid $RUN/nginx/nginx.pid; error_log $RUN/nginx/error.log;
events {}
http {
  access_log $RUN/nginx/access.log; client_body_temp_path $RUN/nginx; fastcgi_temp_path $RUN/nginx;
  proxy_temp_path $RUN/nginx; uwsgi_temp_path $RUN/nginx; scgi_temp_path $RUN/nginx;
  include /etc/nginx/mime.types; client_max_body_size 20m;
  server {
    listen 127.0.0.1:$HTTP_PORT; root $WEB;
    location / { fastcgi_pass 127.0.0.1:$FCGI_PORT; include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_index Index.aspx; }
  }
}
CONF
  nginx -c "$RUN/nginx.conf" >"$RUN/nginx.log" 2>&1 &
  echo $! >"$RUN/nginx.pid"
  for _ in $(seq 90); do curl -sf -o /dev/null "http://127.0.0.1:$HTTP_PORT/Forward/Admin/AdminLogin.aspx" && break; sleep 1; done
  echo "Site: http://127.0.0.1:$HTTP_PORT/  (database $DB_NAME, mail in $RUN/mail, SMS in $RUN/sms, logs in $RUN)"
}

stop() {
  for p in nginx mono smtp sms; do
    [ -f "$RUN/$p.pid" ] && { kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true; rm -f "$RUN/$p.pid"; }
  done
  sleep 1
}

case "${1:-}" in
  start) build; database "$([ "${2:-}" = --reload-db ] && echo reload || echo keep)"; start ;;
  stop) stop ;;
  test)
    export DB_NAME SITE_URL="http://127.0.0.1:$HTTP_PORT" MAIL_DIR="$RUN/mail" SMS_DIR="$RUN/sms"
    build; database reload "$ROOT"/tests/*.sql; start
    trap stop EXIT
    flock /tmp/auction-build.lock dotnet build "$ROOT/tests/Tests.csproj" -nologo -v q
    dotnet test "$ROOT/tests/Tests.csproj" -nologo --no-build "${@:2}" ;;
  *) sed -n '2,5p' "$0"; exit 2 ;;
esac
